/*
 * Reads and writes the unit's memory over a serial port in 25-byte frames, splitting each block
 * into chunks of at most 16 bytes. SerchEVC6 opens a port and leaves it open only when both parts
 * report a version. The Get methods then fill the shared Data object. The Write methods send bytes
 * and can follow them with the flash-save command. Every frame passes through Transfer under one
 * lock, so the monitor thread and the UI thread cannot interleave a request with another request's
 * reply. A failed frame clears EVC6_Connecting.
 */
using System;
using System.IO.Ports;

namespace EasyWriter_6
{
    /// <summary>
    /// EVC6本体とのシリアル通信クラス
    /// Talks to the unit over the download cable with the frame of COM_PORT_USB: header '6','R',
    /// a code, a length, a 4-byte big-endian address, 16 data bytes and a two's-complement
    /// checksum (25 bytes). A read (0x70) is answered by the same frame with the data filled in, a
    /// write (0x7A) by the 3-byte ACK (0x06); either may be refused by a NAK (0x15). Each frame is
    /// a request and its reply, read synchronously with the port's timeout.
    /// </summary>
    public class EVC6_COM : COM_PORT
    {
        /// <summary>書き込み成功.</summary>
        private const byte code_ack = 0x06;
        /// <summary>設定セクションの読み込み.</summary>
        private const byte code_setting_read = 0x70;
        /// <summary>設定セクションの書き込み.</summary>
        private const byte code_setting_write = 0x7A;
        /// <summary>パケットヘッダ.</summary>
        private byte[] header = new byte[] { Convert.ToByte('6'), Convert.ToByte('R') };
        /// <summary>フラッシュ書き込み命令・オールリセット命令の値.</summary>
        private byte[] command = new byte[] { 0x00, 0x01 };

        /// <summary>EVC6から読み込んだデータ.</summary>
        public Data_Class Data = new Data_Class();
        /// <summary>通信中の本体がある.</summary>
        public bool EVC6_Connecting = false;
        /// <summary>true:自動検索, false:ManualSerchのポートのみ</summary>
        public bool AutoSerch = true;
        /// <summary>手動検索のポート名.</summary>
        public string ManualSerch = "";

        /// <summary>最後に本体が見つかったポート名.</summary>
        private string NowPortName = "";
        /// <summary>次のGetMonitorでスロットル電圧も読む.</summary>
        private bool ReadThrVolt = false;
        /// <summary>最後に見つかった本体が10x10マップ対応.</summary>
        private static bool EVC6PRO = false;
        /// <summary>モニタスレッドとUIスレッドの通信の排他用.</summary>
        private object transfer_lock = new object();

        public EVC6_COM()
        {
            // 19200 baud, 8 data bits, no parity and one stop bit. The one-second read timeout
            // bounds each Read call inside ReadReply.
            WriteTimeout = 1000;
            ReadTimeout = 1000;
            SetBaudLate(19200);
            DataBits = 8;
            StopBits = StopBits.One;
            Parity = Parity.None;
        }

        /// <summary>
        /// 最後に見つかった本体がバルブ・ディスプレイとも200以上(10x10マップ)か
        /// </summary>
        public static bool isEVC6PRO()
        {
            // The value is static, so it is shared by every instance. It changes only when
            // SerchEVC6 accepts a port.
            return EVC6PRO;
        }

        /// <summary>
        /// 次のGetMonitorでスロットル電圧を読む(一回のみ)
        /// </summary>
        public bool GetThrVolt
        {
            // GetMonitor clears ReadThrVolt as soon as it acts on it, so setting true covers a
            // single call.
            set { ReadThrVolt = value; }
        }

        public void SetAutoSerch(bool auto)
        {
            AutoSerch = auto;
        }

        public void SetManualSerch(string name)
        {
            ManualSerch = name;
        }

        /// <summary>
        /// 自動検索で最初に試すポート(前回のポート)
        /// </summary>
        public void SetComName(string name)
        {
            // SerchEVC6 also overwrites this with the port it accepts.
            NowPortName = name;
        }

        public string GetNowPortName()
        {
            return NowPortName;
        }

        /// <summary>
        /// EVC6を検索する。見つかったポートは開いたままにする。
        /// Data.monitor_data.valve_ver/disp_ver get the versions, 0 for a part that does not
        /// answer.
        /// </summary>
        /// <returns>true:バルブ・ディスプレイとも応答あり</returns>
        public bool SerchEVC6(bool message)
        {
            // Starting closed with both versions at 0 means a search that finds nothing leaves the
            // versions at 0.
            CloseCOM();
            EVC6_Connecting = false;
            Data.monitor_data.valve_ver = 0;
            Data.monitor_data.disp_ver = 0;

            string[] ports;
            if (AutoSerch)
            {
                // The port found last time is tried first.
                ports = GetCOMName();
                // Example: ports {COM1, COM3, COM4} with NowPortName COM4 gives index 2, and the
                // swap makes {COM4, COM3, COM1}. Index 0 or -1 (not listed) keeps the order.
                int last = Array.IndexOf(ports, NowPortName);
                if (last > 0)
                {
                    ports[last] = ports[0];
                    ports[0] = NowPortName;
                }
            }
            else
            {
                // In manual mode an empty or null name gives no ports, so the loop is skipped and
                // false is returned.
                ports = (ManualSerch == null || ManualSerch == "") ? new string[0] : new string[] { ManualSerch };
            }

            foreach (string port in ports)
            {
                PortName = port;
                // A port that does not open is skipped. message is passed through to OpenCOM.
                if (!OpenCOM(message))
                {
                    continue;
                }
                // This is set before the reads because Transfer clears it on any failed frame.
                EVC6_Connecting = true;
                byte[] buf;
                if (ReadMemory(Data_Class.GetMonitorAddr(), Data_Class.GetMonitorSize(), out buf))
                {
                    for (uint i = 0; i < buf.Length; i++)
                    {
                        Data.monitor_data[i] = buf[i];
                    }
                    // disp_ver is zeroed after the block copy. The read below writes monitor bytes
                    // 8 and 9, and if that read fails nothing is written, so disp_ver stays 0 and
                    // the port is rejected.
                    Data.monitor_data.disp_ver = 0;
                    if (ReadMemory(AddrFile.Addr[(int)AddrFile.address.DISP_VER_ADDR], 2, out buf))
                    {
                        Data.monitor_data[8] = buf[0];
                        Data.monitor_data[9] = buf[1];
                    }
                }
                if (Data.monitor_data.valve_ver != 0 && Data.monitor_data.disp_ver != 0)
                {
                    NowPortName = port;
                    // Example: valve 210 and display 200 give true; valve 150 with display 220
                    // gives false.
                    EVC6PRO = Data.monitor_data.valve_ver >= 200 && Data.monitor_data.disp_ver >= 200;
                    return true;
                }
                // Closing before the next try means only the accepted port stays open.
                EVC6_Connecting = false;
                CloseCOM();
            }
            return false;
        }

        /// <summary>
        /// 設定値の読み込み
        /// </summary>
        public bool GetSettingData()
        {
            byte[] buf;
            // The copy happens only after every chunk has been read, so a failed read leaves
            // setting_data as it was.
            if (!ReadMemory(Data_Class.GetSettingAddr(), Data_Class.GetSettingSize(), out buf))
            {
                return false;
            }
            for (uint i = 0; i < buf.Length; i++)
            {
                Data.setting_data[i] = buf[i];
            }
            return true;
        }

        /// <summary>
        /// モニタ値の読み込み
        /// Monitor block (versions included), compensated pressures, speed (km/h), rpm, throttle
        /// (%), selected map, and the throttle voltage (mV) when GetThrVolt asked for it.
        /// </summary>
        public bool GetMonitor()
        {
            byte[] buf;
            Data_Class.monitor mon = Data.monitor_data;
            if (!ReadMemory(Data_Class.GetMonitorAddr(), Data_Class.GetMonitorSize(), out buf))
            {
                return false;
            }
            for (uint i = 0; i < buf.Length; i++)
            {
                mon[i] = buf[i];
            }
            // The four compensation bytes go to monitor bytes 16-19.
            if (!ReadMemory(AddrFile.Addr[(int)AddrFile.address.COMP_ADDR], 4, out buf))
            {
                return false;
            }
            for (uint i = 0; i < buf.Length; i++)
            {
                mon[16 + i] = buf[i];
            }
            // The reads stop at the first failure, and the values after it are not read on this
            // call.
            if (!ReadMemory(AddrFile.Addr[(int)AddrFile.address.SPD_ADDR], 2, out buf))
            {
                return false;
            }
            // Big-endian: 0x00, 0x64 gives 100.
            mon.SPEED = (UInt16)((buf[0] << 8) | buf[1]);
            if (!ReadMemory(AddrFile.Addr[(int)AddrFile.address.RPM_ADDR], 4, out buf))
            {
                return false;
            }
            // Big-endian over four bytes: 0x00, 0x00, 0x0B, 0xB8 gives 3000.
            mon.RPM = ((UInt32)buf[0] << 24) | ((UInt32)buf[1] << 16) | ((UInt32)buf[2] << 8) | buf[3];
            if (!ReadMemory(AddrFile.Addr[(int)AddrFile.address.THR_ADDR], 1, out buf))
            {
                return false;
            }
            mon[21] = buf[0];
            if (!ReadMemory(AddrFile.Addr[(int)AddrFile.address.SelABC_ADDR], 1, out buf))
            {
                return false;
            }
            mon[32] = buf[0];
            if (ReadThrVolt)
            {
                // The flag is cleared before the read, so a failed voltage read is not retried
                // unless GetThrVolt is set again.
                ReadThrVolt = false;
                if (!ReadMemory(AddrFile.Addr[(int)AddrFile.address.THR_VOLTADDR], 2, out buf))
                {
                    return false;
                }
                mon[48] = buf[0];
                mon[49] = buf[1];
            }
            return true;
        }

        /// <summary>
        /// 10x10マップの読み込み
        /// </summary>
        public bool GetMap10x10()
        {
            byte[] buf;
            if (!ReadMemory(Data_Class.setting.Map10x10Addr, Data_Class.setting.Map10x10Size, out buf))
            {
                return false;
            }
            Data.setting_data.map2.set_10x10map(buf, 0);
            return true;
        }

        /// <summary>
        /// EVC6へデータ書き込み
        /// </summary>
        /// <param name="flash">true:書き込み後にフラッシュへ保存</param>
        /// <returns>true:成功, false:失敗</returns>
        public bool WriteData(byte[] data, uint addr, int offset, int length, bool flash)
        {
            if (!WriteMemory(addr, data, offset, length))
            {
                return false;
            }
            // With flash, the command bytes {0x00, 0x01} are written to the flash command address
            // only after the data write succeeds. A failed data write never sends the save.
            return !flash || WriteMemory(Data_Class.GetFlashCmdAddr(), command, 0, command.Length);
        }

        /// <summary>
        /// 10x10マップを書き込み、設定値とともにフラッシュへ保存
        /// </summary>
        public bool WriteMap10x10()
        {
            // Sends the whole 10x10 map from offset 0, then the flash command.
            return WriteData(Data.setting_data.map2.get_array10x10map(), Data_Class.setting.Map10x10Addr, 0, Data_Class.setting.Map10x10Size, true);
        }

        /// <summary>
        /// 書き込みフラグ(フラッシュ書き込み命令の結果)の読み込み
        /// </summary>
        public bool GetEVC6WriteFlg()
        {
            byte[] buf;
            // Reads back the two bytes at the flash command address into monitor bytes 64 and 65.
            if (!ReadMemory(Data_Class.GetFlashCmdAddr(), 2, out buf))
            {
                return false;
            }
            Data.monitor_data[64] = buf[0];
            Data.monitor_data[65] = buf[1];
            return true;
        }

        /// <summary>
        /// オールリセット(工場出荷時の設定に戻す)
        /// </summary>
        public bool EVCAllReset()
        {
            // Sends the same two command bytes used for the flash save, but to the reset address.
            return WriteMemory(AddrFile.Addr[(int)AddrFile.address.RESET_ADDR], command, 0, command.Length);
        }

        /// <summary>
        /// 本体のメモリを16バイトずつ読み込む
        /// </summary>
        private bool ReadMemory(uint addr, int length, out byte[] buf)
        {
            buf = new byte[length];
            // Example: length 40 sends frames of 16, 16 and 8 bytes at addr, addr+16 and addr+32.
            // Length 0 sends nothing and returns an empty buf with true.
            for (int done = 0; done < length; done += 0x10)
            {
                byte size = (byte)Math.Min(0x10, length - done);
                // A read request carries 16 zero data bytes; only size tells the unit how many
                // bytes to return.
                byte[] rx = Transfer(code_setting_read, size, (uint)(addr + done), new byte[0x10], 0);
                if (rx == null)
                {
                    return false;
                }
                // The payload of a reply frame starts at byte 8, after the header, code, length
                // and address.
                Array.Copy(rx, 0x08, buf, done, size);
            }
            return true;
        }

        /// <summary>
        /// 本体のメモリへ16バイトずつ書き込む
        /// </summary>
        private bool WriteMemory(uint addr, byte[] data, int offset, int length)
        {
            // Sends data[offset+done] onward in chunks of at most 16 bytes. A failure stops the
            // loop, and chunks already sent stay written. Length 0 sends nothing and returns true.
            for (int done = 0; done < length; done += 0x10)
            {
                byte size = (byte)Math.Min(0x10, length - done);
                if (Transfer(code_setting_write, size, (uint)(addr + done), data, offset + done) == null)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 1フレーム送信して応答を待つ
        /// A missing, broken or refused reply ends the connection (EVC6_Connecting false).
        /// </summary>
        /// <returns>応答フレーム, 失敗時null</returns>
        private byte[] Transfer(byte code, byte length, uint addr, byte[] data, int offset)
        {
            // Frame layout: 0-1 header, 2 code, 3 length, 4-7 address, 8-23 data, 24 checksum.
            byte[] tx = new byte[0x19];
            byte[] rx = new byte[0x19];
            header.CopyTo(tx, 0);
            tx[0x02] = code;
            tx[0x03] = length;
            for (int i = 0; i < 4; i++)
            {
                // Big-endian: address 0x00012345 becomes 00 01 23 45.
                tx[0x04 + i] = (byte)((addr >> (24 - (i * 8))) & 0xFF);
            }
            // Only length bytes are copied, so the data bytes beyond a short chunk stay 0.
            Array.Copy(data, offset, tx, 0x08, length);
            // The checksum covers bytes 3-23 (21 bytes). A reply is checked by summing bytes 3-24,
            // checksum included, to 0.
            tx[24] = COM_PORT_USB.calc_checksum(tx, 3, 24 - 3);

            lock (transfer_lock)
            {
                // This drops leftover bytes, such as the end of an earlier timed-out reply, so the
                // bytes read next belong to this request.
                ClearReadBuffer();
                // Three bytes are enough for the header and code. An ACK ends there, while a read
                // reply needs 22 more to reach 25.
                if (WriteData(tx, 0, tx.Length) && ReadReply(rx, 0, 3) && rx[0] == header[0] && rx[1] == header[1])
                {
                    // For a write, only an ACK counts; a NAK or any other code falls through to
                    // failure.
                    if (code == code_setting_write && rx[2] == code_ack)
                    {
                        return rx;
                    }
                    // A read reply must echo the request's length and address.
                    if (code == code_setting_read && rx[2] == code_setting_read && ReadReply(rx, 3, 22) &&
                        COM_PORT_USB.calc_checksum(rx, 3, 22) == 0 && rx[3] == length && rx[4] == tx[4] && rx[5] == tx[5] && rx[6] == tx[6] && rx[7] == tx[7])
                    {
                        return rx;
                    }
                }
                EVC6_Connecting = false;
                return null;
            }
        }

        /// <summary>
        /// 指定バイト数を受信する(タイムアウトで失敗)
        /// </summary>
        private bool ReadReply(byte[] buf, int offset, int length)
        {
            try
            {
                // Read may return fewer bytes than asked, so the loop continues until all bytes
                // have arrived. A timeout throws, and the catch turns that into false.
                while (length > 0)
                {
                    int n = Read(buf, offset, length);
                    offset += n;
                    length -= n;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
