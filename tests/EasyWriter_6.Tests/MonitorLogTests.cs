/*
 * Tests the live link between Monitor and setting_tab, and recording, saving and reopening logs in
 * log_form, in a fresh working directory per test. The constructor fills COM's monitor values by
 * hand, so log tests without a unit record known numbers. The live-link and throttle tests start
 * EVC6Unit.exe through EVC6_COMTests.StartUnit and stop it in finally. Pump keeps Windows Forms
 * messages flowing while the monitor works.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using EasyWriter_6;
using Xunit;

namespace EasyWriter_6.Tests
{
    /// <summary>
    /// The live link (Monitor) and the log window (log_form): recording from the monitor, log and
    /// text files, log link and compare log.
    /// </summary>
    public class MonitorLogTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ew6log_" + Guid.NewGuid().ToString("N"));
        private readonly string olddir = Directory.GetCurrentDirectory();
        private readonly EVC6_COM COM = new EVC6_COM();

        public MonitorLogTests()
        {
            Directory.CreateDirectory(dir);
            Directory.SetCurrentDirectory(dir);
            new AddrFile();
            // As GetMonitor leaves them after a read from the unit.
            Data_Class.monitor m = COM.Data.monitor_data;
            m.CC = 50;
            m.PEAK = 60;
            m.RPM = 3000;
            m.THROTTLE = 40;
            m.COMP_CC = 5;
            m.COMP_AC = 6;
            m.SelABC = 1;
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(olddir);
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Unlike a bare Thread.Sleep, this handles Windows Forms messages every 10 ms until the
        /// time is up, so timers and handlers on this thread keep running.
        /// </summary>
        private static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private static setting_tab NewTab()
        {
            setting_tab tab = new setting_tab();
            tab.CreateControl();
            // Reading Handle creates the window handle, so the tab can be updated before it is
            // ever shown.
            IntPtr h = tab.Handle;
            tab.SetLinkStatus(false);
            return tab;
        }

        /// <summary>
        /// Records from a running monitor while button1 is down and saves the log and its text.
        /// </summary>
        private string Record(Monitor monitor)
        {
            // The log form is shown with an owner; after Close its Owner is null.
            Form owner = new Form();
            owner.Show();
            log_form log = new log_form(COM, null);
            log.monitor = monitor;
            log.Show(owner);
            // The first click starts recording, and the second stops it after 450 ms of pumped
            // messages.
            log.button1.PerformClick();
            Pump(450);
            log.button1.PerformClick();
            Assert.True(log.LogEnd());
            // false saves the log itself, true its text form.
            Assert.True(log.LogSave("a.log", false));
            Assert.True(log.LogSave("a.txt", true));
            log.Close();
            Assert.Null(log.Owner);
            owner.Close();
            return "a.log";
        }

        [Fact]
        public void LiveLinkMovesTheCursorWithTheUnit()
        {
            Process unit = EVC6_COMTests.StartUnit(dir);
            try
            {
                Assert.True(COM.SerchEVC6(false));
                Assert.True(COM.GetSettingData());
                setting_tab tab = NewTab();
                tab.data = COM.Data;
                Monitor monitor = new Monitor(COM, null);
                monitor.StartMonitor();
                monitor.s_tab = tab;
                tab.SetLinkStatus(true);
                Assert.True(monitor.Logging);

                Pump(1000);
                // NumX follows the unit's rpm and NumY its throttle.
                int rpm = tab.NumX;
                Pump(1000);
                // A second Close must not throw, and Logging is false after both.
                monitor.Close(true);
                monitor.Close(true);
                Assert.False(monitor.Logging);

                // The stand-in's rpm swings 1500..7000 and its throttle 0..100 %.
                Assert.InRange(rpm, 1500, 7000);
                Assert.NotEqual(rpm, tab.NumX);
                Assert.InRange(tab.NumY, 0, 100);
            }
            finally
            {
                COM.CloseCOM();
                unit.Kill();
                unit.WaitForExit();
            }
        }

        [Fact]
        public void LogIsRecordedSavedAndOpenedAgain()
        {
            Monitor monitor = new Monitor(COM, null);
            monitor.StartMonitor();
            Record(monitor);
            monitor.Close(true);

            string[] text = File.ReadAllLines("a.txt");
            Assert.True(text.Length >= 4);
            // Row 3, after the header lines, holds the constructor's values: 50.0 and 60.0 with
            // one decimal, then 3000, 40, 5 and 6.
            Assert.Equal("0.0\t50.0\t60.0\t3000\t40\t5\t6\t0", text[3]);

            // The ranges come from the file, not from the settings.
            INIFile.LogMax[2] = 8000;
            log_form log = new log_form(COM, null);
            // With no log opened or recorded, LogEnd is false.
            Assert.False(log.LogEnd());
            Assert.True(log.LogOpen("a.log"));
            Assert.True(log.LogEnd());
            Assert.True(log.LogSave("b.log", false));
            Assert.Equal(File.ReadAllBytes("a.log"), File.ReadAllBytes("b.log"));
        }

        [Fact]
        public void LogLinkAndCompareLogMoveTheirCursors()
        {
            Monitor monitor = new Monitor(COM, null);
            monitor.StartMonitor();
            Record(monitor);
            monitor.Close(true);
            setting_tab tab = NewTab();
            tab.LogLink_Enable = true;

            log_form log = new log_form(COM, null);
            log.monitor = monitor;
            log.s_tab = tab;
            Assert.True(log.LogOpen("a.log"));
            // Opening a log with LogLink_Enable set moves the tab's log-link cursor to the
            // recorded rpm 3000 and throttle 40.
            Assert.Equal(3000, (int)tab.NumX_LogLink);
            Assert.Equal(40, (int)tab.NumY_LogLink);

            // A second log_form on the same tab moves the compare cursor instead and turns
            // HikakuLog_Enable on.
            log_form hikaku = new log_form(COM, null);
            hikaku.s_tab = tab;
            Assert.True(hikaku.LogOpen("a.log"));
            Assert.Equal(3000, (int)tab.NumX_hikaku);
            Assert.Equal(40, (int)tab.NumY_hikaku);
            Assert.True(tab.HikakuLog_Enable);
        }

        [Fact]
        public void ThrottleLearnButtonTakesTheLiveVoltageWhileLinked()
        {
            Process unit = EVC6_COMTests.StartUnit(dir);
            Form1 main = new Form1();
            try
            {
                setting_tab tab = main.s_tab;
                main.Controls.Add(tab);
                main.Show();
                tab.Set_Tab(8, "");
                tab.tabControl1.SelectedIndex = 2;
                Assert.True(main.COM.SerchEVC6(false));
                main.StartMonitor(true);                        // as after a read
                NumericUpDown close = (NumericUpDown)tab.Controls.Find("ThrCloseV", true)[0];
                // 0 lies outside 500..4500, so a value in that range after the click proves the
                // button took the live voltage.
                close.Value = 0;
                ((Button)tab.Controls.Find("button1", true)[0]).PerformClick();
                Pump(1000);
                // The stand-in's throttle voltage swings 500..4500 mV.
                Assert.InRange(close.Value, 500m, 4500m);
            }
            finally
            {
                // The monitor is ended and the port closed before the form is disposed and the
                // unit killed.
                main.EndMonitor();
                main.COM.CloseCOM();
                main.Dispose();
                unit.Kill();
                unit.WaitForExit();
            }
        }
    }
}
