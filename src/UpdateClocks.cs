/*
 * Computes, for each weekday ticked on the form, the next date and time an alarm at
 * HourClock:MinuteClock falls, then keeps the earliest as timeProche. OnOff becomes "On" when any
 * day is ticked and stays "Off" otherwise. Days are numbered 1 for Monday to 7 for Sunday, so each
 * date is today plus the day difference, pushed a week ahead when that day has passed.
 */
using System;
using System.Collections.Generic;

namespace AlarmClockFree
{
    public class UpdateClocks
    {
        private List<DateTime> Clocks = new List<DateTime>();
        public List<int> LisOfDays;
        public DateTime timeProche;
        public DateTime timeProcheLight;
        public String OnOff;

        public UpdateClocks() { }

        public UpdateClocks(Form1 F, int HourClock, int MinuteClock)
        {
     

            List<int> LisOfDays = new List<int>();

            if (F.MondayState) { LisOfDays.Add(1); }
            if (F.TuesdayState) { LisOfDays.Add(2); }
            if (F.WednesdayState) { LisOfDays.Add(3); }
            if (F.ThursdayState) { LisOfDays.Add(4); }
            if (F.FridayState) { LisOfDays.Add(5); }
            if (F.SaturdayState) { LisOfDays.Add(6); }
            if (F.SunState){ LisOfDays.Add(7); }

            Clocks.Clear();
            // DayOfWeek gives Sunday as 0, so it is remapped to 7 to match the numbering of the
            // ticked days.
            int today = DateTime.Now.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)DateTime.Now.DayOfWeek;
            foreach (int DayNumber in LisOfDays)
            {
                DateTime tomorrow = new DateTime();
                if (DayNumber - today > 0)
                {
                    tomorrow = DateTime.Now.AddDays(DayNumber - today);
                }
                else
                {
                    if (DayNumber == today)
                    {

                        // On the current day, the alarm moves to next week only when its time is
                        // not later than now.
                        if (HourClock < DateTime.Now.Hour)
                        {
                            tomorrow = DateTime.Now.AddDays(DayNumber - today + 7);
                        }
                        else
                        {

                            // An equal minute counts as passed, so an alarm set for the current
                            // minute lands seven days ahead.
                            if ((HourClock == DateTime.Now.Hour) && (MinuteClock <= DateTime.Now.Minute))
                            {
                                tomorrow = DateTime.Now.AddDays(DayNumber - today + 7);
                            }
                            else { tomorrow = DateTime.Now.AddDays(DayNumber - today); }

                        }

                    }
                    else
                    {
                        // Example: today Wednesday (3) and Monday (1) ticked gives 1 - 3 + 7 = 5
                        // days ahead.
                        tomorrow = DateTime.Now.AddDays(DayNumber - today + 7);
                    }
                }

                // Keeps only the date of the shifted moment and sets the alarm hour and minute,
                // with seconds at zero.
                tomorrow = new DateTime(tomorrow.Year, tomorrow.Month, tomorrow.Day, HourClock, MinuteClock, 0);
                Clocks.Add(tomorrow);
            }

            OnOff = "Off";


            if (F.MondayState || F.TuesdayState || F.WednesdayState || F.ThursdayState || F.FridayState || F.SaturdayState || F.SunState)
            {
                OnOff = "On";


                // Seeded with the first entry; the loop swaps in any earlier entry still in the
                // future.
                timeProche = Clocks[0];
                foreach (DateTime DateT in Clocks)
                {
                    if ((DateT > DateTime.Now) && (DateT < timeProche))
                    {
                        timeProche = DateT;
                    }

                }

            }





        }

    }
}
