/*
 * Builds the alarm window. Seven day boxes and two hour and minute spinners rebuild an
 * UpdateClocks object on every change. A one-second timer compares the current time with its
 * timeProche and, once that time is reached, rebuilds it and starts the path typed in Link.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace AlarmClockFree
{
    public class Form1 : Form
    {
        /// <summary>
        /// Index 0 is Monday through 6 Sunday, matching the Names order in the constructor and the
        /// properties below.
        /// </summary>
        public CheckBox[] Days = new CheckBox[7];
        public NumericUpDown Hour = new NumericUpDown { Maximum = 23 };
        public NumericUpDown Minute = new NumericUpDown { Maximum = 59 };
        public Label State = new Label { AutoSize = true };
        public TextBox Link = new TextBox { Width = 250 };
        public UpdateClocks Clock;
        public UrlName Url = new UrlName();
        /// <summary>
        /// This is a Windows Forms timer, so Tick runs on the UI thread and may change controls; an
        /// alarm starts up to about a second late.
        /// </summary>
        public Timer Timer1 = new Timer { Interval = 1000 };

        public bool MondayState { get { return Days[0].Checked; } }
        public bool TuesdayState { get { return Days[1].Checked; } }
        public bool WednesdayState { get { return Days[2].Checked; } }
        public bool ThursdayState { get { return Days[3].Checked; } }
        public bool FridayState { get { return Days[4].Checked; } }
        public bool SaturdayState { get { return Days[5].Checked; } }
        public bool SunState { get { return Days[6].Checked; } }

        public Form1()
        {
            Text = "AlarmClockFree";
            FlowLayoutPanel Panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
            String[] Names = { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" };
            for (int i = 0; i < 7; i++)
            {
                Days[i] = new CheckBox { Text = Names[i] };
                Days[i].CheckedChanged += (s, e) => UpdateClock();
                Panel.Controls.Add(Days[i]);
            }
            Hour.ValueChanged += (s, e) => UpdateClock();
            Minute.ValueChanged += (s, e) => UpdateClock();
            Link.TextChanged += (s, e) => Url.linkfile = Link.Text;
            Panel.Controls.AddRange(new Control[] { Hour, Minute, Link, State });
            Controls.Add(Panel);
            // Clock must exist before the timer starts, since Tick reads Clock.OnOff unchecked.
            UpdateClock();
            Timer1.Tick += (s, e) => Tick();
            Timer1.Start();
        }

        public void UpdateClock()
        {
            Clock = new UpdateClocks(this, (int)Hour.Value, (int)Minute.Value);
            State.Text = Clock.OnOff == "On" ? "On: " + Clock.timeProche.ToString("dddd dd/MM/yyyy HH:mm") : "Off";
        }

        public void Tick()
        {
            if (Clock.OnOff == "On" && DateTime.Now >= Clock.timeProche)
            {
                // Rebuilding first moves the alarm past now, so it fires once, and a failed start
                // below still leaves the next alarm set, with its error message replacing the
                // state text.
                UpdateClock();
                try { if (!String.IsNullOrEmpty(Url.linkfile)) { Process.Start(Url.linkfile); } }
                catch (Exception Ex) { State.Text = Ex.Message; }
            }
        }
    }
}
