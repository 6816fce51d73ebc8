/*
 * Plain holder pairing a linkfile string with a wakinguplight integer.
 */
using System;

namespace AlarmClockFree
{


    public class UrlName
    {
        public String linkfile;
        public int wakinguplight;



        public UrlName() { }
    }

}
