// Stand-in for the unit (the boost controller's valve and display) at the end of the download cable.
//
//   MONO_IOMAP=all mono EVC6Unit.exe [COM3] [--5x5] [--abc-period SECONDS]
//
// Run in the folder the program runs in. It opens a pseudo-terminal, links it there as COM3 (or
// the name given) and publishes "COM3.port" beside the link (the port name, its own process id
// and the cable's serial, read by the System.Management stand-in). It answers EVC6_COM's frames
// (header '6','R', 0x70 read / 0x7A write, length, 4-byte big-endian address, 16 data bytes,
// checksum) from its own memory image, laid out at AddrFile's addresses (EW_6.adr of that folder,
// made with the defaults when missing):
//  - the settings block (SETTING_TOP..SETTING_END): Data_Class's factory settings, with the
//    unit's initial setup done (syokisetend 1);
//  - the 10x10 map at Data_Class.setting.Map10x10Addr, Data_Class's factory map (10x10 unit only);
//  - the monitor block (MONITOR_TOP..MONITOR_END): boost sensor and atmosphere (kPa absolute),
//    temperature, valve and display versions (10x10 unit 210/205; older 5x5 unit 120/110 with
//    --5x5), the display version also at DISP_VER_ADDR;
//  - live values that move with time: the two pressures (boost follows the throttle), also as
//    compensated at COMP_ADDR (the same values here), speed (km/h, SPD_ADDR), rpm (RPM_ADDR),
//    throttle (% of the settings' closed..open voltages, THR_ADDR), throttle voltage (mV,
//    THR_VOLTADDR), and the selected map (the settings byte at SelABC_ADDR) stepping A, B, C
//    every --abc-period seconds (10 by default, 0 never);
//  - FLASH_CMD: the flash command; the word written there is kept as the write flag and read
//    back from there;
//  - RESET_ADDR: a word written there puts the settings, the map and the write flag back to
//    factory settings (the initial setup not done).
// A frame that starts at FLASH_CMD or RESET_ADDR is the command; other frames read and write the
// image. What is written to the settings and the map is what is read back. A frame with a bad
// checksum, or an address outside the image, is answered by a NAK.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using EasyWriter_6;

namespace EVC6Unit
{
    internal class Program
    {
        private const byte code_ack = 0x06;
        private const byte code_nak = 0x15;
        private const byte code_read = 0x70;
        private const byte code_write = 0x7A;

        private static readonly Dictionary<uint, byte> ram = new Dictionary<uint, byte>();
        private static readonly HashSet<uint> writable = new HashSet<uint>();
        private static readonly Stopwatch clock = Stopwatch.StartNew();
        private static bool pro = true;
        private static int abcPeriod = 10;
        private static long abcStep;
        private static ushort writeFlg;

        private static uint Addr(AddrFile.address a)
        {
            return AddrFile.Addr[(int)a];
        }

        private static void Put(uint addr, long value, int size, bool canWrite = false)
        {
            for (int i = 0; i < size; i++)
            {
                ram[(uint)(addr + i)] = (byte)(value >> (8 * (size - 1 - i)));
                if (canWrite)
                    writable.Add((uint)(addr + i));
            }
        }

        private static void Put(uint addr, byte[] data)
        {
            for (int i = 0; i < data.Length; i++)
                Put((uint)(addr + i), data[i], 1, true);
        }

        /// <summary>Settings and map back to the factory ones.</summary>
        private static void Factory(bool setupDone)
        {
            Data_Class factory = new Data_Class();
            factory.setting_data.syokisetend = (byte)(setupDone ? 1 : 0);
            Put(Data_Class.GetSettingAddr(), factory.setting_data.ToByteArray());
            if (pro)
                Put(Data_Class.setting.Map10x10Addr, factory.setting_data.map2.get_array10x10map());
            writeFlg = 0;
        }

        /// <summary>The live values at this moment.</summary>
        private static void Live()
        {
            Data_Class.setting s = new Data_Class.setting();
            uint top = Data_Class.GetSettingAddr();
            for (uint i = 0; i < Data_Class.GetSettingSize(); i++)
                s[i] = ram[top + i];

            double t = clock.Elapsed.TotalSeconds;
            int volt = (int)(2500 - 2000 * Math.Cos(t * Math.PI / 4));
            int span = s.thr_para[1] - s.thr_para[0];
            int thr = span == 0 ? 0 : Math.Max(0, Math.Min(100, (volt - s.thr_para[0]) * 100 / span));
            int rpm = (int)(4250 - 2750 * Math.Cos(t * Math.PI / 10));
            int boost = (int)(-30 + thr * 1.5 * Math.Min(1.0, rpm / 4000.0));
            const int atm = 101;

            uint mon = Data_Class.GetMonitorAddr();
            Put(mon + 0, atm + boost, 2);
            Put(mon + 2, atm, 2);
            Put(mon + 4, 25, 2);
            Put(Addr(AddrFile.address.COMP_ADDR), atm + boost, 2);
            Put(Addr(AddrFile.address.COMP_ADDR) + 2, atm, 2);
            Put(Addr(AddrFile.address.SPD_ADDR), rpm / 40, 2);
            Put(Addr(AddrFile.address.RPM_ADDR), rpm, 4);
            Put(Addr(AddrFile.address.THR_ADDR), thr, 1);
            Put(Addr(AddrFile.address.THR_VOLTADDR), volt, 2);

            if (abcPeriod > 0)
            {
                long step = (long)t / abcPeriod;
                uint sel = Addr(AddrFile.address.SelABC_ADDR);
                ram[sel] = (byte)((ram[sel] + step - abcStep) % 3);
                abcStep = step;
            }
        }

        private static byte Checksum(byte[] data, int offset, int length)
        {
            uint sum = 0;
            for (int i = 0; i < length; i++)
                sum += data[offset + i];
            return (byte)(~sum + 1);
        }

        /// <summary>The reply to one 25-byte frame.</summary>
        private static byte[] Answer(byte[] rx)
        {
            byte[] nak = { (byte)'6', (byte)'R', code_nak };
            int length = rx[3];
            uint addr = (uint)(rx[4] << 24 | rx[5] << 16 | rx[6] << 8 | rx[7]);
            if (Checksum(rx, 3, 22) != 0 || length > 16)
                return nak;
            if (rx[2] == code_write)
            {
                if (addr == Addr(AddrFile.address.FLASH_CMD) && length == 2)
                    writeFlg = (ushort)(rx[8] << 8 | rx[9]);
                else if (addr == Addr(AddrFile.address.RESET_ADDR) && length == 2)
                    Factory(false);
                else
                {
                    for (uint i = 0; i < length; i++)
                        if (!writable.Contains(addr + i))
                            return nak;
                    for (uint i = 0; i < length; i++)
                        ram[addr + i] = rx[8 + i];
                }
                return new byte[] { (byte)'6', (byte)'R', code_ack };
            }
            byte[] tx = new byte[25];
            Array.Copy(rx, tx, 8);
            Live();
            if (addr == Addr(AddrFile.address.FLASH_CMD) && length == 2)
            {
                tx[8] = (byte)(writeFlg >> 8);
                tx[9] = (byte)writeFlg;
            }
            else if (addr != Addr(AddrFile.address.RESET_ADDR) || length != 2)
            {
                for (uint i = 0; i < length; i++)
                {
                    byte b;
                    if (!ram.TryGetValue(addr + i, out b))
                        return nak;
                    tx[8 + i] = b;
                }
            }
            tx[24] = Checksum(tx, 3, 21);
            return tx;
        }

        private static void Main(string[] args)
        {
            string name = "COM3";
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--5x5")
                    pro = false;
                else if (args[i] == "--abc-period")
                    abcPeriod = int.Parse(args[++i]);
                else
                    name = args[i];
            }

            new AddrFile();
            Factory(true);
            ushort valve = (ushort)(pro ? 210 : 120), disp = (ushort)(pro ? 205 : 110);
            uint mon = Data_Class.GetMonitorAddr();
            for (uint i = 0; i < Data_Class.GetMonitorSize(); i++)
                ram[mon + i] = 0;
            Put(mon + 6, valve, 2);
            Put(mon + 8, disp, 2);
            Put(Addr(AddrFile.address.DISP_VER_ADDR), disp, 2);
            Live();

            int master = posix_openpt(O_RDWR | O_NOCTTY);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
                throw new IOException("no pseudo-terminal");
            string slave = Marshal.PtrToStringAnsi(ptsname(master));
            // Held open, so the line keeps its raw mode and stays up while the program closes it.
            int slaveFd = open(slave, O_RDWR | O_NOCTTY);
            byte[] tio = new byte[256];
            tcgetattr(slaveFd, tio);
            cfmakeraw(tio);
            tcsetattr(slaveFd, 0, tio);

            File.Delete(name);
            if (symlink(slave, name) != 0)
                throw new IOException("cannot link " + name);
            int pid = Process.GetCurrentProcess().Id;
            File.WriteAllText(name + ".port", "PortName=" + name + "\nPid=" + pid + "\nSerial=EV" + (pid & 0xFFFFFF).ToString("X6") + "\n");
            Console.CancelKeyPress += (s, e) => { File.Delete(name); File.Delete(name + ".port"); };
            Console.WriteLine(name + " -> " + slave + (pro ? " (10x10 unit)" : " (5x5 unit)"));

            List<byte> rx = new List<byte>();
            byte[] buf = new byte[256];
            while (true)
            {
                int n = (int)read(master, buf, (IntPtr)buf.Length);
                if (n <= 0)
                    return;
                for (int i = 0; i < n; i++)
                    rx.Add(buf[i]);
                while (rx.Count >= 3)
                {
                    if (rx[0] != '6' || rx[1] != 'R')
                    {
                        rx.RemoveAt(0);
                        continue;
                    }
                    if (rx[2] != code_read && rx[2] != code_write)
                    {
                        rx.RemoveRange(0, 3);
                        continue;
                    }
                    if (rx.Count < 25)
                        break;
                    byte[] reply = Answer(rx.GetRange(0, 25).ToArray());
                    rx.RemoveRange(0, 25);
                    write(master, reply, (IntPtr)reply.Length);
                }
            }
        }

        private const int O_RDWR = 2;
        private const int O_NOCTTY = 0x100;
        [DllImport("libc")] private static extern int posix_openpt(int flags);
        [DllImport("libc")] private static extern int grantpt(int fd);
        [DllImport("libc")] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc")] private static extern int open(string path, int flags);
        [DllImport("libc")] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] private static extern int tcsetattr(int fd, int when, byte[] termios);
        [DllImport("libc")] private static extern int symlink(string target, string link);
        [DllImport("libc")] private static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] private static extern IntPtr write(int fd, byte[] buf, IntPtr count);
    }
}
