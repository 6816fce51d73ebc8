/*
 * Drives Form1 without showing it and checks the state text, timeProche and the start of the link.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace AlarmClockFree
{
    public class Form1Tests
    {
        [Fact]
        public void TickedDayAndTimeGiveNextAlarm()
        {
            Form1 F = new Form1();
            Assert.Equal("Off", F.State.Text);
            DateTime Tomorrow = DateTime.Today.AddDays(1);
            // Maps DayOfWeek (Sunday 0) to Days (Monday 0). If tomorrow is Wednesday (3), this
            // gives (3+6)%7 = 2, and the next line gives (3+4)%7 = 0, Monday, yesterday, so
            // tomorrow must win.
            F.Days[((int)Tomorrow.DayOfWeek + 6) % 7].Checked = true;
            F.Days[((int)Tomorrow.DayOfWeek + 4) % 7].Checked = true;
            F.Hour.Value = 7;
            F.Minute.Value = 30;
            Assert.Equal("On: " + Tomorrow.AddHours(7.5).ToString("dddd dd/MM/yyyy HH:mm"), F.State.Text);
        }

        [Fact]
        public void AlarmAtCurrentMinuteWaitsAWeek()
        {
            Form1 F = new Form1();
            DateTime Now = DateTime.Now;
            F.Hour.Value = Now.Hour;
            F.Minute.Value = Now.Minute;
            F.Days[((int)Now.DayOfWeek + 6) % 7].Checked = true;
            // Expects the current minute to count as passed, giving the same weekday a week later.
            Assert.Equal(Now.Date.AddDays(7).AddHours(Now.Hour).AddMinutes(Now.Minute), F.Clock.timeProche);
        }

        [Fact]
        public void AlarmOpensLinkThenMovesOn()
        {
            String Script = Path.GetTempFileName();
            // The script creates its own path plus .rung, which needs a Unix shell.
            File.WriteAllText(Script, "#!/bin/sh\ntouch $0.rung\n");
            Process.Start("chmod", "+x " + Script).WaitForExit();
            Form1 F = new Form1();
            F.Days[0].Checked = true;
            F.Clock.timeProche = DateTime.Now;
            F.Tick();
            Assert.True(F.Clock.timeProche > DateTime.Now);
            F.Link.Text = Script + "x";
            F.Clock.timeProche = DateTime.Now;
            F.Tick();
            Assert.True(F.Clock.timeProche > DateTime.Now);
            F.Link.Text = Script;
            F.Clock.timeProche = DateTime.Now;
            F.Tick();
            // Polls for up to five seconds (50 waits of 100 ms), since the started process runs
            // separately.
            for (int i = 0; i < 50 && !File.Exists(Script + ".rung"); i++) { Thread.Sleep(100); }
            Assert.True(File.Exists(Script + ".rung"));
            Assert.True(F.Clock.timeProche > DateTime.Now);
        }
    }
}
