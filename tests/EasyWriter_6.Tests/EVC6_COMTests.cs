/*
 * Drives EVC6_COM and the com_setting dialog against a separate EVC6Unit.exe process that serves
 * COM3 from a fresh temporary folder. Each test starts its own unit with StartUnit and finds it
 * with SerchEVC6. It then reads or writes settings, the 10x10 map, the monitor values or the write
 * flag, and compares them with what the unit holds. The working directory is process-wide state.
 * The constructor points it at the test's folder, where the unit publishes its port file. Dispose
 * closes the port, stops the unit and restores the directory before deleting the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EasyWriter_6;
using Xunit;

namespace EasyWriter_6.Tests
{
    /// <summary>
    /// EVC6_COM against the stand-in unit (stubs/EVC6Unit) over a pseudo-terminal linked as COM3
    /// in a folder of its own, the working directory. The port opens only with the cable's
    /// stand-in loaded: LD_PRELOAD=stubs/bin/libserial_cable.so.
    /// </summary>
    public class EVC6_COMTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a folder of its own and
        /// never sees another unit's port file.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ew6com_" + Guid.NewGuid().ToString("N"));
        private readonly string olddir = Directory.GetCurrentDirectory();
        private Process unit;
        private EVC6_COM com = new EVC6_COM();

        public EVC6_COMTests()
        {
            Directory.CreateDirectory(dir);
            // ManagementClass.GetInstances lists the "*.port" files of the current directory, so a
            // search finds only the unit started in this folder.
            Directory.SetCurrentDirectory(dir);
            // Writes EW_6.adr with its default addresses into the new folder before any port code
            // runs.
            new AddrFile();
        }

        public void Dispose()
        {
            // The port is closed before the unit is killed. The old directory is restored before
            // the folder is deleted, so later tests do not run inside a removed folder.
            com.CloseCOM();
            StopUnit();
            Directory.SetCurrentDirectory(olddir);
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The stand-in unit on COM3 in folder dir (the cable's stand-in loaded:
        /// LD_PRELOAD=stubs/bin/libserial_cable.so).
        /// </summary>
        internal static Process StartUnit(string dir, string options = "--abc-period 0")
        {
            // Without the cable's stand-in the port does not open and OpenCOM shows a message box.
            Assert.Contains("libserial_cable.so", Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "");
            // EVC6Unit.exe is expected beside the test assembly.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EVC6Unit.exe");
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" COM3 " + options);
            // The unit links COM3 and writes its port file in its working directory, the same
            // folder the constructor made current.
            info.WorkingDirectory = dir;
            info.UseShellExecute = false;
            // Output is redirected so the unit's first line can be awaited below; ReadLine blocks
            // until the unit prints it.
            info.RedirectStandardOutput = true;
            Process unit = Process.Start(info);
            // The first line comes once the port is linked and published.
            Assert.StartsWith("COM3 -> ", unit.StandardOutput.ReadLine());
            return unit;
        }

        private void StopUnit()
        {
            // unit stays null in a test that never started one, and Kill on a process that has
            // already ended throws, hence both checks. WaitForExit makes sure the process is gone
            // before the folder is deleted.
            if (unit != null && !unit.HasExited)
            {
                unit.Kill();
                unit.WaitForExit();
            }
        }

        /// <summary>The unit's factory settings with its initial setup done or not.</summary>
        private static byte[] Factory(byte setupDone)
        {
            Data_Class data = new Data_Class();
            // ReadsSettingsMonitorAndMap shows the unit holds Factory(1) at start;
            // AllResetBringsBackFactorySettings shows it holds Factory(0) after EVCAllReset.
            data.setting_data.syokisetend = setupDone;
            return data.setting_data.ToByteArray();
        }

        [Fact]
        public void FindsTheUnitAutomaticallyAndOnTheManualPort()
        {
            unit = StartUnit(dir);

            Assert.True(com.SerchEVC6(false));
            // 210 and 205 are the versions the unit reports by default; started with --5x5 it
            // reports valve_ver 120 instead.
            Assert.Equal(210, com.Data.monitor_data.valve_ver);
            Assert.Equal(205, com.Data.monitor_data.disp_ver);
            // isEVC6PRO is static, so it reflects the last search rather than this com instance;
            // against the --5x5 unit it is false.
            Assert.True(EVC6_COM.isEVC6PRO());
            Assert.Equal("COM3", com.GetNowPortName());

            // The COM port dialog lists the cable's port; OK keeps the manual choice.
            using (com_setting dialog = new com_setting())
            {
                dialog.COM_PORT = com;
                dialog.Show();
                // Lets the shown dialog handle its pending messages before its controls are looked
                // up.
                Application.DoEvents();
                ComboBox ports = (ComboBox)dialog.Controls.Find("comboBox1", false)[0];
                // The folder holds only this unit's port file, so the list has exactly one entry.
                Assert.Equal(new object[] { "COM3" }, ports.Items.Cast<object>());
                ((RadioButton)dialog.Controls.Find("radioButton2", false)[0]).Checked = true;
                ports.Text = "COM3";
                ((Button)dialog.Controls.Find("OK", false)[0]).PerformClick();
            }
            // Checking radioButton2 and typing COM3 before OK turns automatic search off and
            // stores the manual port.
            Assert.False(com.AutoSerch);
            Assert.Equal("COM3", com.ManualSerch);
            // Clearing the monitor first proves that the search on the manual port reads valve_ver
            // 210 again, rather than leaving the old value.
            com.Data.monitor_data = new Data_Class.monitor();
            Assert.True(com.SerchEVC6(false));
            Assert.Equal(210, com.Data.monitor_data.valve_ver);

            // No unit: the search fails and says which parts did not answer.
            com.CloseCOM();
            // The unit's port file stays in the folder, but GetInstances skips it because its
            // process has ended.
            StopUnit();
            com.AutoSerch = true;
            Assert.False(com.SerchEVC6(false));
            // valve_ver was 210 after the manual search above, so 0 here shows that a failed
            // search clears the versions.
            Assert.Equal(0, com.Data.monitor_data.valve_ver);
            Assert.Equal(0, com.Data.monitor_data.disp_ver);
            Assert.False(com.EVC6_Connecting);
        }

        [Fact]
        public void OlderUnitHasNo10x10Map()
        {
            unit = StartUnit(dir, "--5x5 --abc-period 0");

            Assert.True(com.SerchEVC6(false));
            Assert.Equal(120, com.Data.monitor_data.valve_ver);
            Assert.False(EVC6_COM.isEVC6PRO());
            // Settings still read from the older unit; only the 10x10 map read fails.
            Assert.True(com.GetSettingData());
            // The unit refuses the 10x10 map's addresses, and the connection is marked lost.
            Assert.False(com.GetMap10x10());
            Assert.False(com.EVC6_Connecting);
        }

        [Fact]
        public void ReadsSettingsMonitorAndMap()
        {
            unit = StartUnit(dir);
            Assert.True(com.SerchEVC6(false));
            // 99 is planted before the map read. The get_array10x10map equality below holds only
            // if GetMap10x10 overwrote it with the unit's map, which equals a new Data_Class's.
            com.Data.setting_data.map2.bst[1, 2, 3] = 99;

            Assert.True(com.GetSettingData());
            Assert.True(com.GetMonitor());
            Assert.True(com.GetMap10x10());

            // The settings read back equal the factory block with syokisetend 1, byte for byte.
            Assert.Equal(Factory(1), com.Data.setting_data.ToByteArray());
            Assert.Equal(new Data_Class().setting_data.map2.get_array10x10map(), com.Data.setting_data.map2.get_array10x10map());
            Assert.Equal(210, com.Data.monitor_data.valve_ver);
            Assert.Equal(205, com.Data.monitor_data.disp_ver);
            Assert.True(com.EVC6_Connecting);
        }

        [Fact]
        public void WrittenSettingsAndMapAreWhatTheUnitHolds()
        {
            unit = StartUnit(dir);
            Assert.True(com.SerchEVC6(false));
            Data_Class data = new Data_Class();
            data.setting_data.syokisetend = 1;
            data.setting_data.lock_data = 0x1234;
            data.setting_data.thr_para[0] = 650;
            data.setting_data.map.bst[2, 4, 4] = -40;
            data.setting_data.map2.bst[2, 9, 9] = 180;
            data.setting_data.map2.tbl_rpm[0, 5] = 55;
            // com.Data is replaced whole, so the writes below send exactly these values.
            com.Data = data;

            // As Form1 writes to a 10x10 unit: the settings, then the map with the flash.
            Assert.True(com.WriteData(com.Data.setting_data.ToByteArray(), Data_Class.GetSettingAddr(), 0, Data_Class.GetSettingSize(), false));
            Assert.True(com.WriteMap10x10());
            // GetEVC6WriteFlg stores the unit's flag in monitor_data.WriteFlg: 1 after these
            // writes, 0 after EVCAllReset.
            Assert.True(com.GetEVC6WriteFlg());
            Assert.Equal(1, com.Data.monitor_data.WriteFlg);

            // A second object, with automatic search off and COM3 set by hand, reads everything
            // back. The comparison therefore shows what the unit stored rather than what com still
            // has in memory.
            EVC6_COM other = new EVC6_COM();
            other.SetAutoSerch(false);
            other.SetManualSerch("COM3");
            // com releases COM3 before other opens it.
            com.CloseCOM();
            Assert.True(other.SerchEVC6(false));
            Assert.True(other.GetSettingData());
            Assert.True(other.GetMap10x10());
            other.CloseCOM();
            Assert.Equal(data.setting_data.ToByteArray(), other.Data.setting_data.ToByteArray());
            Assert.Equal(data.setting_data.map2.get_array10x10map(), other.Data.setting_data.map2.get_array10x10map());
        }

        [Fact]
        public void AllResetBringsBackFactorySettings()
        {
            unit = StartUnit(dir);
            Assert.True(com.SerchEVC6(false));
            // Changed values that the reset must undo: kitou_su 8 and the first 10x10 offset 7.
            com.Data.setting_data.kitou_su = 8;
            com.Data.setting_data.map2.offset[0, 0, 0] = 7;
            Assert.True(com.WriteData(com.Data.setting_data.ToByteArray(), Data_Class.GetSettingAddr(), 0, Data_Class.GetSettingSize(), false));
            Assert.True(com.WriteMap10x10());

            Assert.True(com.EVCAllReset());

            Assert.True(com.GetSettingData());
            Assert.True(com.GetMap10x10());
            Assert.True(com.GetEVC6WriteFlg());
            // After the reset syokisetend is 0, unlike the 1 held at start, and the offset is back
            // at 100 from 7.
            Assert.Equal(Factory(0), com.Data.setting_data.ToByteArray());
            Assert.Equal(100, com.Data.setting_data.map2.offset[0, 0, 0]);
            Assert.Equal(0, com.Data.monitor_data.WriteFlg);
        }

        [Fact]
        public void LiveValuesMoveAndThrottleVoltageIsReadOnRequest()
        {
            // Unlike the other tests, an ABC period of 1 is passed, and SelABC is expected to
            // differ between two reads 1200 ms apart.
            unit = StartUnit(dir, "--abc-period 1");
            Assert.True(com.SerchEVC6(false));

            Assert.True(com.GetMonitor());
            Data_Class.monitor first = com.Data.monitor_data;
            // Without GetThrVolt the throttle voltage is not read and stays 0.
            Assert.Equal(0, first.THROTTLE_VOLT);
            Assert.InRange(first.RPM, 1500u, 7000u);
            Thread.Sleep(1200);
            // A new monitor object rather than cleared fields, so first keeps the earlier values
            // for the comparisons below.
            com.Data.monitor_data = new Data_Class.monitor();
            // As the settings tab's throttle learn buttons read it.
            com.GetThrVolt = true;
            Assert.True(com.GetMonitor());
            Data_Class.monitor second = com.Data.monitor_data;

            // With GetThrVolt set, the voltage is read and falls in the unit's 500..4500 range.
            Assert.InRange(second.THROTTLE_VOLT, 500, 4500);
            Assert.NotEqual(first.RPM, second.RPM);
            Assert.NotEqual(first.SPEED, second.SPEED);
            Assert.NotEqual(first.SelABC, second.SelABC);
            Assert.InRange(second.THROTTLE, 0, 100);
            Assert.InRange(second.COMP_CC - second.COMP_AC, -30, 150);
        }
    }
}
