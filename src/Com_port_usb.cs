/*
 * Extends SerialPort to talk to a device over a packet protocol in which each packet starts with
 * the bytes '6' and 'R' and a command byte. Short commands are those three bytes alone, while
 * setting, reset, flash and debug packets add a length byte, a big-endian 4-byte address, 16 data
 * bytes and a checksum, 25 bytes in all. The Send_ methods build packets in the shared TX_buffer
 * through send_data, and WriteData starts a 5-second one-shot timer that disconnects unless
 * received() stops it when a reply head arrives. received() runs on the DataReceived thread,
 * parses replies into RX_buffer, and drives 16-byte-per-packet setting reads and writes, monitor
 * acknowledgements and the flags in iCON3ConnectStatus, while a 2-second repeating timer drops
 * NowMonitor when no valid monitor packet arrived. check_port finds the device by opening each
 * name in ExistCom_icon3, which the caller must fill first, and waiting for any reply to a health
 * check.
 */
using System;
using System.Windows.Forms;
using System.Timers;
using System.IO.Ports;

/**
 * USB波形シリアル通信クラス
 */
namespace EasyWriter_6
{
    /**
     * USB波形シリアル通信クラス
     */
    public class COM_PORT_USB : SerialPort
    {
        /// <summary>書き込み成功.</summary>
        private const byte code_ack = 0x06;
        /// <summary>書き込みの失敗.</summary>
        private const byte code_nak = 0x15;
        /// <summary>モニタリング開始.</summary>
        private const byte code_moni_start = 0xA0;
        /// <summary>モニタリング終了.</summary>
        private const byte code_moni_end = 0xAA;
        /// <summary>モニタリング取得.</summary>
        private const byte code_moni_read = 0xAF;
        /// <summary>設定セクションの読み込み.</summary>
        private const byte code_setting_read = 0x70;
        /// <summary>設定セクションの書き込み.</summary>
        private const byte code_setting_write = 0x7A;
        /// <summary>制御リセット.</summary>
        private const byte code_reset = 0xCC;
        /// <summary>生存確認.</summary>
        private const byte code_health_check = 0x00;
        /// <summary>設定値⇒EEPROM.</summary>
        private const byte code_setting_flash = 0x0F;
        /// <summary>デバッグ処理.</summary>
        private const byte code_debug = 0xF0;
        /// <summary>更新要請.</summary>
        private const byte code_disp_refresh = 0x30;
        /// <summary>履歴のリセット.</summary>
        private const byte code_logreset = 0xBC;

        /// <summary>RX受信バッファ.</summary>
        private byte[] RX_buffer = new byte[0x19];
        /// <summary>TX送信バッファ.</summary>
        private byte[] TX_buffer = new byte[0x19];
        /// <summary>パケットヘッダ.</summary>
        private byte[] header = new byte[] { Convert.ToByte('6'), Convert.ToByte('R') };
        /// <summary>モニタリング開始</summary>
        private byte[] mstart = new byte[] { (byte)'I', (byte)'3', code_moni_start };
        /// <summary>モニタリング終了.</summary>
        private byte[] mend = new byte[] { (byte)'I', (byte)'3', code_moni_end };
        /// <summary>ヘルスチェック.</summary>
        private byte[] hcheck = new byte[] { (byte)'I', (byte)'3', code_health_check };

        /// <summary>システムとUSBの接続状態の強制終了用</summary>
        private bool userOpen = false;
        /// <summary>iCON3制御用Status.</summary>
        public COM_Status iCON3ConnectStatus = new COM_Status();
        /// <summary>通信制限用</summary>
        private System.Timers.Timer IntervalTimer = new System.Timers.Timer(5000);
        /// <summary>
        /// Repeats every 2000 ms for the life of the object; each tick ends monitoring if no valid
        /// monitor packet was seen since the previous tick, then clears LastMonitorOK for the next
        /// period.
        /// </summary>
        private System.Timers.Timer MonitorCheckTimer = new System.Timers.Timer(2000);
        /// <summary>
        /// Kept from Open so that CloseCOM can close the underlying stream before closing the port
        /// itself.
        /// </summary>
        private System.IO.Stream SafeBaseStream;

        /// <summary>主処理クラス.</summary>
        public Form1 Parent;
        /// <summary>System⇒iCON3の動力供給制御</summary>
        private PowerClass systemPower = new PowerClass();
        /// <summary>モニタリング格納用クラス.</summary>
        public Data_Class_2_4.monitor.evc_monitor MonitorData = new Data_Class_2_4.monitor.evc_monitor();
        /// <summary>設定値格納用クラス.</summary>
        public Data_Class_2_4.setting SettingData = new Data_Class_2_4.setting();
        /// <summary>制御ソフトモニタ用データ.</summary>
        public Data_Class_2_4.evc_valve_monitor_data EVC_Monitor = new Data_Class_2_4.evc_valve_monitor_data();
        /// <summary>ICON3モニタ用データ.</summary>
        public Data_Class_2_4.icon3_monitor Icon3Monitor = new Data_Class_2_4.icon3_monitor();

        /// <summary>COMポート一覧.</summary>
        public string[] ExistCom_icon3;
        /// <summary>設定値分割読み込みフラグ.</summary>
        private bool burst_read = false;
        /// <summary>設定値分割書き込みフラグ.</summary>
        private bool burst_write = false;
        /// <summary>分割読み込みアドレス.</summary>
        private uint burst_addr = 0;
        /// <summary>分割読み込みのデータ数.</summary>
        private int burst_length = 0;
        /// <summary>分割読み込みのカウント.</summary>
        private int burst_count = 0;
        /// <summary>モニタリング開始要請時のみ受付.</summary>
        private bool req_monitorstart = false;
        /// <summary>モニタリング終了要請時のみ受付.</summary>
        private bool req_monitorend = false;
        /// <summary>リセット要請時のみ受付.</summary>
        private bool req_reset = false;
        /// <summary>LOG消去要請時のみ受付.</summary>
        private bool req_logreset = false;

        /// <summary>ロギングフラグ.</summary>
        public bool EnableLogging = false;
        /// <summary>受信フラグ.</summary>
        private bool now_recieve = false;
        
        /// <summary>前回送信したコマンド.</summary>
        public byte LastCommand = 0;

        /// <summary>
        /// Tick count taken at the start of the latest DataReceived event, stored only after
        /// received() has returned.
        /// </summary>
        long time;
        /// <summary>
        /// Arms the one-shot 5000 ms no-reply timer; WriteData also starts it on every write, and
        /// received() stops it when a reply head arrives.
        /// </summary>
        public void StartTimer()
        {
            IntervalTimer.Start();
        }

        /// <summary>
        /// Stopping the timer before it fires is what keeps Interval_Elapsed from disconnecting.
        /// </summary>
        public void EndTimer()
        {
            IntervalTimer.Stop();
        }
        
        /** コネクトクラスの確認用。
             * @class COM_Status
             * @brief COMの接続状態を過去の履歴から取得するクラス
             */
        public class COM_Status
        {
            public bool USBConnect;
            /** 接続メッセージ表示用 */
            public bool isConnecting;
            /** 受信確認用 */
            public bool Received;
            public bool ComOK;
            /** モニタリング接続履歴 */
            public bool LastcomOK;
            /// <summary>
            /// Set by a monitor packet that passes the checksum while NowMonitor is on; cleared by
            /// a failed checksum and by every 2 s tick, so it means a valid packet arrived in the
            /// current period.
            /// </summary>
            public bool LastMonitorOK;
            /** 設定取得履歴 */
            public bool LastSettingReadOK;
            /// <summary>
            /// Turned on by the ACK to a monitor-start request and off by the ACK to a monitor-end
            /// request, by a 2 s period with no valid monitor packet, or by a state reset; while
            /// off, incoming monitor packets are answered with a monitor-end command.
            /// </summary>
            public bool NowMonitor;
            /// <summary>
            /// True from Send_SettingRead until the reply that finds no bytes left in the burst
            /// read, or until isOpen or DisConnect_iCON3 resets state.
            /// </summary>
            public bool NowSettingReading;
            /// <summary>
            /// Set by Send_SettingWrite; cleared by the ACK that follows the last chunk of a burst
            /// write, just before the flash command is sent, or by isOpen or DisConnect_iCON3
            /// resetting state.
            /// </summary>
            public bool NowSettingWriting;
        }
        /** 送信結果の取得用
             * @enum send_status
             * @brief 送信結果を表す列挙型
             */
        public enum send_status
        {
            /// <summary>
            /// send_data reports Code_error when set_code rejects the code or length, Data_error
            /// when a long packet has no data, Write_error when WriteData fails, and Success
            /// otherwise.
            /// </summary>
            Length_error, Code_error, Data_error, Write_error, Success
        }

        /** スレッド用デリゲート */
        private delegate void dlgte();
        private delegate void dlgte2(bool enable);

        /**
         * @fn COM_PORT_USB
         * @brief 波形機器とのシリアル通信用クラスのコンストラクタ
         * @param parent システム本体のフォームコントロールを受け取る
         * @detail 受信強制終了用のクラスを作成し、波形機器用のプロトコルを作成
         */
        public COM_PORT_USB(Form1 parent)
        {

            Parent = parent;
            // DataReceived is raised on a thread owned by SerialPort, so received() and everything
            // it calls runs off the UI thread.
            DataReceived+=new SerialDataReceivedEventHandler(Event_DataReceived);
            ErrorReceived+=new SerialErrorReceivedEventHandler(Event_ErrorReceived);
            // Read and write calls block at most 2000 ms before throwing a timeout, which ReadData
            // and WriteData catch.
            WriteTimeout = 2000;
            ReadTimeout = 2000;
            // Framing is 128000 baud, 8 data bits, no parity, one stop bit; a rejected baud rate
            // is silently ignored by SetBaudLate.
            SetBaudLate(128000);
            ReadBufferSize = 1024;
            WriteBufferSize = 1024;
            DataBits = 8;
            StopBits = StopBits.One;
            Parity = Parity.None;
            DtrEnable = false;
            // One-shot: the no-reply timer fires once, 5 s after being started, unless received()
            // stops it first.
            IntervalTimer.AutoReset = false;
            IntervalTimer.Elapsed += Interval_Elapsed;
            MonitorCheckTimer.AutoReset = true;
            MonitorCheckTimer.Elapsed += MonitorCheck_Elapsed;
            // The monitor check runs from construction on, whether or not a port is open.
            MonitorCheckTimer.Start();
            MonitorData = new Data_Class_2_4.monitor.evc_monitor();
            SettingData = new Data_Class_2_4.setting();
            EVC_Monitor = new Data_Class_2_4.evc_valve_monitor_data();
            Icon3Monitor = new Data_Class_2_4.icon3_monitor();
            // The port is not open yet here, so both calls do nothing because of their IsOpen
            // guards.
            ClearReadBuffer();
            ClearWriteBuffer();
        }

        /** USBの接続が切れた際にCOMポートの再取得を行う */
        public bool isOpen()
        {
            // A port counts as open only while its name is still in the caller-supplied list; e.g.
            // with PortName "COM3" and a list holding only "COM4", the state below is cleared and
            // false returned even if IsOpen is still true.
            string[] ExistCom = GetCOMName();
            for (int i = 0; i < ExistCom.Length; i++)
            {
                if (PortName == ExistCom[i])
                {
                    return IsOpen;
                }
                
            }

            // Reached when the port is no longer listed: connection flags, burst progress and
            // pending requests are reset so nothing waits on replies from a device that is gone;
            // Received is left as is and the port is not closed.
            iCON3ConnectStatus.isConnecting = false;
            iCON3ConnectStatus.ComOK = false;
            iCON3ConnectStatus.LastcomOK = false;
            iCON3ConnectStatus.LastMonitorOK = false;
            iCON3ConnectStatus.LastSettingReadOK = false;
            iCON3ConnectStatus.NowMonitor = false;
            iCON3ConnectStatus.NowSettingReading = false;
            iCON3ConnectStatus.NowSettingWriting = false;

            burst_read = false;
            burst_write = false;
            burst_addr = 0;
            burst_length = 0;
            burst_count = 0;
            req_monitorstart = false;
            req_monitorend = false;
            req_reset = false;
            req_logreset = false;

            EnableLogging = false;

            return false;
        }
        /// <summary>
        /// USBポートをスキャンして、善行しているUSBシリアルが波形機器であれば接続
        /// </summary>
        /// <returns>波形機器の有無</returns>
        public bool check_port()
        {
            // The previous cursor is restored on every return path below.
            Cursor cur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // An open port that already passed a health check is reused; an open port without one
            // is closed so the scan starts from a closed port.
            if (IsOpen)
            {
                if (iCON3ConnectStatus.isConnecting)
                {
                    Cursor.Current = cur;
                    return true;
                }
                else
                    CloseCOM();
            }

            string[] ExistCom = GetCOMName();

            // With no candidate names, Parent.usb_check() is called and the scan gives up.
            if (ExistCom.Length == 0)
            {
                Parent.usb_check();
                Cursor.Current = cur;
                return false;
            }

            for (int i = 0; i < ExistCom.Length; i++)
            {
                if (IsOpen)
                {
                    CloseCOM();
                }

                // Each listed port gets up to five attempts of 3 s each, so a silent port costs
                // about 15 s of waiting before the next name is tried.
                for (int j = 0; j < 5;j++ )
                {
                    PortName = ExistCom[i];

                    OpenCOM();

                    // isOpen also fails when the name has dropped out of ExistCom_icon3 in the
                    // meantime.
                    if (isOpen())
                    {
                        // Cleared before sending so only a reply to this health check can set it;
                        // received() sets it on any reply carrying the '6' 'R' header, whatever
                        // its command byte.
                        iCON3ConnectStatus.LastcomOK = false;
                        // A failed write ends the attempts on this port without closing it; the
                        // next name's iteration closes it.
                        if (!Send_HealthCheck())
                            break;

                        // Busy-waits up to 3000 ms, polling the flag that the DataReceived thread
                        // writes.
                        int time = Environment.TickCount + 3000;
                        while (time > Environment.TickCount)
                        {
                            if (iCON3ConnectStatus.LastcomOK)
                            {
                                iCON3ConnectStatus.isConnecting = true;
                                Cursor.Current = cur;
                                return true;
                            }
                        }
                    }
                    // No reply within 3 s: close, reset the monitor data and retry the same name.
                    CloseCOM();
                    MonitorData.Init();
                }
            }
            Cursor.Current = cur;
            return false;
        }
        /// <summary>
        /// 通信トラブル対策のスレッドタイマ用。送信後に応答が無ければ機器との接続を切断する。
        /// </summary>
        public void Interval_Elapsed(Object sender, ElapsedEventArgs e)
        {
            // Runs on a thread-pool thread 5 s after a WriteData started the timer when no reply
            // head stopped it; it resets all state, ends monitoring in the form and closes the
            // port.
            DisConnect_iCON3();
        }

        /// <summary>
        /// モニタリング中のタイマチェック用関数
        /// </summary>
        public void MonitorCheck_Elapsed(Object sender, ElapsedEventArgs e)
        {
            // A period in which monitoring was on but no valid monitor packet arrived ends
            // monitoring; LastMonitorOK is then cleared so the next period starts empty.
            if (iCON3ConnectStatus.NowMonitor && !iCON3ConnectStatus.LastMonitorOK)
                iCON3ConnectStatus.NowMonitor = false;
            iCON3ConnectStatus.LastMonitorOK=false;
        }

        /// <summary>受信データのチェックサム計算</summary>
        private bool get_checksum_ok(int offset,int length)
        {
            // The received checksum byte is inside the range, so a good packet sums to a multiple
            // of 256 and calc_checksum returns 0; e.g. bytes 3..23 summing to 0x1F3 carry checksum
            // 0x0D, and 0x1F3 + 0x0D = 0x200 gives 0.
            byte checksum = calc_checksum(RX_buffer, offset, length);
            return (checksum == 0x00);
        }
        /// <summary>送信データの受信データの比較</summary>
        private bool get_Header_ok(byte[] target)
        {
            // Compares the first target.Length bytes of RX_buffer, which received() fills with the
            // 3-byte head; only the two header bytes are passed in.
            for (int i = 0; i < target.Length; i++)
            {
                if (RX_buffer[i] != target[i])
                    return false;
            }
            return true;
        }
        /// <summary>受信データの長さを確認</summary>
        private byte get_Length()
        {
            // Byte 3 of a read reply is its data length, used as the count of data bytes copied
            // from index 8.
            return RX_buffer[0x03];
        }
        /// <summary>受信データのアドレス取得用関数</summary>
        private uint get_Addr()
        {
            // Big-endian: byte 4 is the highest, e.g. bytes 00 01 02 00 give 0x00010200.
            uint ret = ((uint)RX_buffer[0x04] << 24) | ((uint)RX_buffer[0x05] << 16) | ((uint)RX_buffer[0x06] << 8) | ((uint)RX_buffer[0x07]);
            return ret;
        }
        /**
         * @fn set_icon3_header  
         * @brief icon3との通信プロトコル用関数
         */
        public void set_icon3_header()
        {
            // send_data writes the header after the checksum; bytes 0 and 1 lie outside the
            // checksummed range 3..23.
            for (int i = 0; i < header.Length; i++)
            {
                TX_buffer[i] = header[i];
            }
        }
        /**
         * @fn set_code
         * @brief icon3との通信プロトコル用関数
         * @param code 送信内容を表すコマンド
         * @param length パケットのサイズ
         * @return コード整合性
         */
        public bool set_code(byte code, byte length)
        {
            // Recorded before the code is checked, so even a rejected code becomes the command
            // that the ACK and default branches of received() compare against.
            LastCommand = code;
            switch (code)
            {
                // Three-byte commands: only the code is written, and the call fails unless length
                // is exactly 3, since send_data then sends just the header and code.
                case code_health_check: {TX_buffer[0x02] = code; return (length == 0x03);}
                case code_ack:          {TX_buffer[0x02] = code; return (length == 0x03);}
                case code_nak:          {TX_buffer[0x02] = code; return (length == 0x03);}
                case code_disp_refresh: {TX_buffer[0x02] = code; return (length == 0x03);}
                case code_moni_start:   {TX_buffer[0x02] = code; return (length == 0x03);}
                case code_moni_end:     {TX_buffer[0x02] = code; return (length == 0x03);}
                case code_moni_read:    {TX_buffer[0x02] = code; return (length == 0x03);}
                case code_logreset:     {TX_buffer[0x02] = code; return (length == 0x03);}

                // Long commands store any length in byte 3 and always pass; send_data uses a
                // length greater than 3 to pick the 25-byte packet.
                case code_setting_flash:    {TX_buffer[0x02] = code; TX_buffer[0x03] = length; return true;}
                case code_setting_read:     {TX_buffer[0x02] = code; TX_buffer[0x03] = length; return true;}
                case code_setting_write:    {TX_buffer[0x02] = code; TX_buffer[0x03] = length; return true;}
                case code_reset:            {TX_buffer[0x02] = code; TX_buffer[0x03] = length; return true;}
                case code_debug:            {TX_buffer[0x02] = code; TX_buffer[0x03] = length; return true;}

                // Any other code fails, and send_data returns Code_error without writing.
                default: break;
            }
            return false;
        }
        /** 
             * @fn set_length
             * @brief icon3との通信プロトコル用関数
             * @param length 共通パケットの長さ
             */
        public void set_length(byte length)
        {
            TX_buffer[0x03] = length;
        }
        /** 
             * @fn set_address
             * @brief icon3との通信プロトコル用関数
             * @param address SDRAM上の各機種対応アドレス
             */
        public void set_address(uint address)
        {
            for (int i = 0; i < 4; i++ )
            {
                // i = 0 puts bits 31..24 into byte 4 and i = 3 puts bits 7..0 into byte 7, e.g.
                // 0x12345678 becomes 12 34 56 78.
                TX_buffer[0x04+i] = (byte)((address>>(24-(i*8))) & 0xFF);
            }
        }
        /** 
             * @fn set_data
             * @brief icon3との通信プロトコル用関数
             * @param data 送信データ用配列。
             */
        public void set_data(byte[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                // The data area is bytes 8 to 23, 16 bytes (25 - 9); extra source bytes are
                // dropped, and a shorter array leaves the remaining data bytes as the previous
                // packet left them.
                if (i >= TX_buffer.Length - 9) break;
                TX_buffer[0x08 + i] = data[i];
            }
        }
        /** 
             * @fn calc_checksum
             * @brief icon3との通信プロトコル用関数
             * @param data チェックサムするが配列
             * @param offset 開始インデックス
             * @param length 終了インデックス
             * @return チェックサム結果
             */
        public static byte calc_checksum(byte[] data, int offset, int length)
        {
            // For the 21- and 22-byte ranges used here the sum stays far below the uint limit;
            // only its low byte matters.
            uint sum = 0;
            for (int i = 0; i < length; i++)
            {
                sum += data[offset + i];

            }
            // Two's complement: adding the result to the summed bytes gives 0 modulo 256, e.g. a
            // sum of 0x1F3 yields 0x0D.
            byte checksum = (byte)(~sum + 1);
            return checksum;
        }
        /** 
             * @fn send_data
             * @brief icon3との通信プロトコル用関数。パラメータから必要な値を与えて送信用バッファに格納
             * @param code 送信コマンド
             * @param length 送信データのサイズ
             * @param address 機器各デバイス用データの先頭アドレス
             * @param data 送信するデータ配列
             * @return 送信の成否
             */
        public send_status send_data(byte code,byte length,uint address = 0,byte[] data = null)
        {
            // Packets longer than 3 need address and data; the checksum covers bytes 3 to 23
            // (length, address, data) and goes into byte 24.
            if (!set_code(code, length))
                return send_status.Code_error;

            if (length > 3)
            {
                if (data == null)
                    return send_status.Data_error;
                set_address(address);
                set_data(data);
                TX_buffer[24] = calc_checksum(TX_buffer, 3, 24 - 3);
            }
            set_icon3_header();
            // Pending unsent output is discarded so the new packet is not queued behind an older
            // one.
            ClearWriteBuffer();
            // Writes all 25 bytes for long packets and only header plus code for short ones, e.g.
            // Send_HealthCheck sends '6' 'R' 0x00.
            return (WriteData(TX_buffer, 0, length > 3 ? TX_buffer.Length : 3) == true) ? send_status.Success : send_status.Write_error;
        }
       
        /** 
             * @fn DisConnect_iCON3
             * @brief 機器との接続を中断する。
             */
        public void DisConnect_iCON3()
        {
            // Resets every flag in iCON3ConnectStatus, including Received which isOpen leaves
            // alone, and drops any burst or pending request so later replies are not taken as
            // continuations.
            iCON3ConnectStatus.isConnecting = false;
            iCON3ConnectStatus.ComOK = false;
            iCON3ConnectStatus.Received = false;
            iCON3ConnectStatus.LastcomOK = false;
            iCON3ConnectStatus.LastMonitorOK = false;
            iCON3ConnectStatus.LastSettingReadOK = false;
            iCON3ConnectStatus.NowMonitor = false;
            iCON3ConnectStatus.NowSettingReading = false;
            iCON3ConnectStatus.NowSettingWriting = false;

            burst_read = false;
            burst_write = false;
            burst_addr = 0;
            burst_length = 0;
            burst_count = 0;
            req_monitorstart = false;
            req_monitorend = false;
            req_reset = false;
            req_logreset = false;

            // EVC_Monitor and Icon3Monitor are replaced with new objects, so code holding the old
            // objects does not see the reset.
            MonitorData.Init();
            EVC_Monitor = new Data_Class_2_4.evc_valve_monitor_data();
            Icon3Monitor = new Data_Class_2_4.icon3_monitor();

            ClearReadBuffer();
            ClearWriteBuffer();
            // Parent.EndMonitor runs on whatever thread called this method, which for the no-reply
            // timer is a thread-pool thread.
            Parent.EndMonitor();
            CloseCOM();
        }
        /**
        * @fn Send_HealthCheck
        * @brief 接続するCOMポートの番号が波形機器かどうか確認する
        */
        public bool Send_HealthCheck()
        {
            // Only reports whether the write worked; the reply is detected by received() setting
            // LastcomOK, which check_port waits for.
            return (send_data(code_health_check, 3) == send_status.Success);
        }

        /** 
             * @fn Send_MonitorStart
             * @brief モニタリング開始命令。
             */
        public bool Send_MonitorStart()
        {
            // Input is discarded first so bytes already waiting are not parsed as the answer to
            // this request.
            ClearReadBuffer();
            // The request flag is set only if the write succeeded; the next ACK then turns
            // NowMonitor on.
            req_monitorstart = (send_data(code_moni_start, 3) == send_status.Success) ? true : false;
            return req_monitorstart;
        }
        /** 
             * @fn Send_MonitorEnd
             * @brief モニタリング終了命令
             */
        public bool Send_MonitorEnd()
        {
            // The next ACK with this flag set turns monitoring off and reinitialises MonitorData,
            // unless a monitor-start request is still pending, which the ACK branch checks first.
            req_monitorend = (send_data(code_moni_end, 3) == send_status.Success) ? true : false;
            return req_monitorend;
        }

        /** 
             * @fn Send_SettingRead
             * @brief 設定値の読み込み命令
             * @param Addr 機器データのアドレス
             * @param Length 読み込みサイズ
             * @param wait レスポンス待ちのフラグ
             */
        public bool Send_SettingRead(uint Addr, int Length, bool wait = false)
        {
            // The first request always asks for 16 bytes from Addr with a zeroed data area; the
            // rest goes into burst_length and each setting_read reply requests the next chunk.
            // E.g. Length 40 gives burst_length 24, then requests of 16 at Addr+16 and 8 at
            // Addr+32, and the third reply ends the burst.
            byte[] data = new byte[0x10];
            byte maxsample = 0x10;
            bool ret;
            burst_length = Length - 0x10;
            burst_read = true;
            burst_addr = Addr;
            burst_count = 1;
            // LastSettingReadOK is set only by a reply that finds burst_length already at 0, so a
            // Length of 16 or less ends the burst on the first reply.
            iCON3ConnectStatus.LastSettingReadOK = false;
            iCON3ConnectStatus.NowSettingReading = true;
            ret = (send_data(code_setting_read, maxsample, Addr, data) == send_status.Success) ? true : false;
            if (wait)
            {
                // Busy-waits on flags written by the DataReceived thread; it returns false once
                // LastcomOK is false, as after a disconnect by the no-reply timer, and has no
                // timeout of its own.
                while (!iCON3ConnectStatus.LastSettingReadOK)
                {
                    if (!iCON3ConnectStatus.LastcomOK)
                        return false;
                }
            }
            return ret;
        }
        /** 
             * @fn Send_SettingWrite
             * @brief 設定値の書き込み命令。
             * @param Addr 機器データのアドレス
             * @param Length 書き込みサイズ
             */
        public bool Send_SettingWrite(uint Addr, int Length)
        {
            // SettingData is copied from index 0 whatever Addr is, so SettingData index i goes to
            // device address Addr + i.
            byte[] data = new byte[0x10];
            byte wrtSize;

            // Above 16 bytes the first 16 go now and ACKs send the rest; e.g. Length 40 sends 16
            // with burst_length 24, then SettingData 16..31 to Addr+16 and 32..39 to Addr+32, and
            // the ACK after that sends the flash command.
            if (Length > 0x10)
            {
                burst_length = Length - 0x10;
                burst_write = true;
                burst_addr = Addr;
                burst_count = 1;
                wrtSize = 0x10;
            }
            else
                wrtSize = (byte)Length;

            for (uint i = 0; i < wrtSize; i++)
            {
                data[i] = SettingData[i];
            }

            iCON3ConnectStatus.NowSettingWriting = true;

            return (send_data(code_setting_write, wrtSize, Addr, data) == send_status.Success) ? true : false;
        }

        /** 
             * @fn Send_SettingFlash
             * @brief メモリに保管処理命令
             */
        public bool Send_SettingFlash()
        {
            // Fixed 16-byte 0xFF data area sent with the flash code to the setting address; its
            // ACK makes received() send a display refresh.
            byte[] data = new byte[]{   0xFF,0xFF,0xFF,0xFF,
                                        0xFF,0xFF,0xFF,0xFF,
                                        0xFF,0xFF,0xFF,0xFF,
                                        0xFF,0xFF,0xFF,0xFF};
            return (send_data(code_setting_flash, 16, Data_Class_2_4.GetSettingAddr(), data) == send_status.Success) ? true : false;
        }
        /** 
             * @fn Send_DisplayRefresh
             * @brief モニタリング更新命令
             */
        public bool Send_DisplayRefresh()
        {
            return (send_data(code_disp_refresh, 3) == send_status.Success) ? true : false;
        }
        /** 
             * @fn Send_DebugMode
             * @brief デバッグ用アドレスに任意のデータを送信
             */
        public bool Send_DebugMode()
        {
            byte[] data = new byte[]{   0x00,0xAA,0x00,0xAA,
                                        0x00,0xAA,0x00,0xAA,
                                        0x00,0xAA,0x00,0xAA,
                                        0x00,0xAA,0x00,0xAA};

            // The length byte is the monitor size cast to a byte, while the data area holds at
            // most the 16 pattern bytes.
            return (send_data(code_debug, (byte)Data_Class_2_4.GetMonitorSize(),
                Data_Class_2_4.GetMonitorAddr(), data) == send_status.Success) ? true : false;
        }
        /** 
             * @fn Send_Reset
             * @brief 電源リセット命令
             */
        public bool Send_Reset()
        {
            // The flag is set whether or not the write succeeds; the next ACK that no monitor
            // request claims clears it.
            req_reset = true;
            byte[] data = new byte[0x10];
            return (send_data(code_reset, 0x10, Data_Class_2_4.GetSettingAddr(), data) == send_status.Success) ? true : false;
        }
        /**
             * @fn Send_LogReset
             * @brief Log履歴の削除要請
             */
        public bool Send_LogReset()
        {
            // As with Send_Reset, the flag is set before sending and cleared by the next ACK not
            // claimed by a monitor or reset request.
            req_logreset = true;
            return (send_data(code_logreset, 3) == send_status.Success) ? true : false;
        }
        /**
             * @fn Send_ACK
             * @brief ACK応答を送るための必要データを格納
             */
        public bool Send_ACK()
        {
            // Three-byte acknowledgement that received() sends after each monitor packet passing
            // the checksum while monitoring.
            return (send_data(code_ack, 3) == send_status.Success) ? true : false;
        }

        /** 
             * @fn set_rxbuffer
             * @brief 受信データを格納
             * @param offset_src 始データ配列の開始位置
             * @param offset_dst RXバッファの開始位置
             * @param length 格納するサイズ
             * @param data 受取データ配列
             */
        private void set_rxbuffer(int offset_src, int offset_dst, int length, byte[] data)
        {
            // An out-of-range copy is skipped entirely rather than truncated, leaving RX_buffer
            // unchanged.
            if (offset_dst + length > RX_buffer.Length ||
                    offset_src + length > data.Length)
                return;
            for (int i = 0; i < length; i++ )
            {
                RX_buffer[i + offset_dst] = data[i + offset_src];
            }
        }
        /**
             * @fn wait_rxdata
             * @brief 受信データが needバイトに足りない時は残りをポートから読み足す(読込タイムアウトまで待つ)
             * @param data 受信データ配列
             * @param byteToRead 未処理のバイト数
             * @param need 必要なバイト数
             */
        private void wait_rxdata(ref byte[] data, ref int byteToRead, int need)
        {
            // byteToRead counts unparsed bytes in data; missing bytes are read with blocking reads
            // and appended. E.g. 10 bytes read, head taken leaves 7, need 22: 15 more are read,
            // data grows to 25, and byteToRead becomes 22 for the caller to subtract.
            if (byteToRead >= need)
                return;
            byte[] rest = ReadData(0, need - byteToRead);
            int length = data.Length;
            Array.Resize(ref data, length + rest.Length);
            rest.CopyTo(data, length);
            // Set to need even if ReadData failed, in which case the appended bytes not received
            // stay zero.
            byteToRead = need;
        }
        /**
             * @fn received
             * @brief RX_buffer受信後の処理用
             * @detail ヘッダごとに必要に母集団されるデータを参照して処理
             */
        private void received()
        {
            // Runs on the DataReceived thread; replies within one snapshot are handled in arrival
            // order.
            if (IsOpen)
            {
                int byteToRead;
                now_recieve = true;
                try
                {
                    // If BytesToRead throws, as when the port went away after the event, the event
                    // is dropped.
                    byteToRead = BytesToRead;
                }
                catch
                {
                    return;
                }
                int offset = 0;
                byte[] tmprxd = ReadData(0, byteToRead);
                // Replies are parsed from one snapshot of the bytes available at this event. Each
                // pass takes a 3-byte head; read and monitor replies take 22 more. A reply cut off
                // at the end of the snapshot is completed from the port by wait_rxdata.
                while (byteToRead > 0)
                {
                    wait_rxdata(ref tmprxd, ref byteToRead, 0x03);
                    byteToRead -= 0x03;
                    // The head (header plus command code) always goes to RX_buffer 0..2; body
                    // bytes of read and monitor replies go to 3..24.
                    set_rxbuffer(offset, 0, 3, tmprxd);
                    offset += 0x03;

                    // Any head, even one with a wrong header, counts as received and stops the
                    // no-reply timer.
                    iCON3ConnectStatus.Received = true;
                    EndTimer();
                    
                    // A wrong header discards the rest of the snapshot and any pending port input
                    // and stops parsing.
                    if (!get_Header_ok(header))
                    {
                        ClearReadBuffer();
                        return;
                    }
                    else
                    {
                        // Any reply with the right header, whatever its code, marks the device as
                        // answering; check_port and Send_SettingRead rely on this flag.
                        iCON3ConnectStatus.LastcomOK = true;
                        switch (RX_buffer[2])
                        {
                            // An ACK settles only one pending request, tested in this order:
                            // monitor start, monitor end, reset, log reset, burst write step, then
                            // the flash that ends a write.
                            case code_ack:
                                if (req_monitorstart)
                                {
                                    req_monitorstart = false;
                                    iCON3ConnectStatus.NowMonitor = true;
                                }
                                else if (req_monitorend)
                                {
                                    req_monitorend = false;
                                    iCON3ConnectStatus.NowMonitor = false;
                                    MonitorData.Init();
                                }
                                else if (req_reset)
                                {
                                    req_reset = false;
                                }
                                else if (req_logreset)
                                {
                                    req_logreset = false;
                                }
                                else if (burst_write && LastCommand == code_setting_write)
                                {
                                    // The chunk address and the source index burst_count * 16 both
                                    // advance by 16 per ACK.
                                    burst_addr += 0x10;
                                    byte[] data = new byte[0x10];
                                    byte wrtSize;
                                    if (burst_length > 0x10)
                                    {
                                        wrtSize = 0x10;
                                        burst_length -= 0x10;
                                    }
                                    else if (burst_length > 0x00)
                                    {
                                        wrtSize = (byte)burst_length;
                                        burst_length = 0;
                                    }
                                    else
                                    {
                                        // The ACK to the last chunk ends the burst and sends the
                                        // flash command; returning here skips any further replies
                                        // in this snapshot.
                                        burst_length = 0;
                                        burst_write = false;
                                        iCON3ConnectStatus.NowSettingWriting = false;
                                        Send_SettingFlash();
                                        now_recieve = true;
                                        return;
                                    }

                                    for (int i = 0; i < wrtSize; i++)
                                    {
                                        // E.g. burst_count 2 and wrtSize 8 copy
                                        // SettingData[32..39].
                                        data[i] = SettingData[(uint)(burst_count * 0x10 + i)];
                                    }
                                    burst_count++;

                                    send_data(code_setting_write, wrtSize, burst_addr, data);
                                }
                                else if (LastCommand == code_setting_flash)
                                {
                                    // An ACK to a flash command requests a display refresh.
                                    Send_DisplayRefresh();
                                }
                                break;
                            case code_setting_read:
                                // Read replies carry 22 more bytes: length at 3, address at 4..7,
                                // 16 data bytes at 8..23 and the checksum at 24.
                                wait_rxdata(ref tmprxd, ref byteToRead, 22);
                                byteToRead -= 22;

                                set_rxbuffer(offset, 0x03, 22, tmprxd);
                                offset += 22;
                                if (!get_checksum_ok(0x03, 22))
                                    break;
                                uint rxAddr = get_Addr();
                                byte rxLength = get_Length();
                                // The reply address picks the data object: each range is [start,
                                // start + size), compared as long so start + size cannot wrap a
                                // uint; an address in none of the ranges is ignored.
                                if (rxAddr >= Data_Class_2_4.GetSettingAddr() &&
                                    (long)rxAddr < (long)Data_Class_2_4.GetSettingAddr() + Data_Class_2_4.GetSettingSize())
                                {
                                    // Data lands at rxAddr - start within the object, rxLength
                                    // bytes from RX_buffer index 8; e.g. a reply at start + 0x20
                                    // with length 16 fills indices 0x20..0x2F.
                                    uint settingOffset = rxAddr - Data_Class_2_4.GetSettingAddr();
                                    for (uint j = 0; j < rxLength; j++)
                                    {
                                        SettingData[settingOffset + j] = RX_buffer[0x08 + j];
                                    }
                                }
                                else if (rxAddr >= Data_Class_2_4.GetEvcMonitorAddr() &&
                                    (long)rxAddr < (long)Data_Class_2_4.GetEvcMonitorAddr() + Data_Class_2_4.GetEvcMonitorSize())
                                {
                                    uint evcOffset = rxAddr - Data_Class_2_4.GetEvcMonitorAddr();
                                    for (uint j = 0; j < rxLength; j++)
                                    {
                                        EVC_Monitor[evcOffset + j] = RX_buffer[0x08 + j];
                                    }
                                }
                                else if (rxAddr >= Data_Class_2_4.GetIcon3LogAddr() &&
                                    (long)rxAddr < (long)Data_Class_2_4.GetIcon3LogAddr() + Data_Class_2_4.GetIcon3LogSize())
                                {
                                    uint logOffset = rxAddr - Data_Class_2_4.GetIcon3LogAddr();
                                    for (uint j = 0; j < rxLength; j++)
                                    {
                                        Icon3Monitor[logOffset + j] = RX_buffer[0x08 + j];
                                    }
                                }
                                break;
                            case code_moni_read:
                                wait_rxdata(ref tmprxd, ref byteToRead, 22);
                                byteToRead -= 22;

                                set_rxbuffer(offset, 0x03, 22, tmprxd);
                                offset += 22;
                                // Monitor packets are used only while monitoring and when the
                                // checksum over bytes 3..24 comes out zero.
                                if (iCON3ConnectStatus.NowMonitor && get_checksum_ok(0x03, 22))
                                {
                                    iCON3ConnectStatus.LastMonitorOK=true;
                                    // Values are decoded from data index 8, and the form's monitor
                                    // view is updated from this serial thread when s_tab is on the
                                    // form.
                                    MonitorData.SetfromByteArray(RX_buffer, 0x08);
                                    if (Parent.Controls.Contains(Parent.s_tab))
                                    {
                                        if (Parent.monitor != null)
                                            Parent.monitor.Set();
                                        if (Parent.monitor != null && Parent.monitor.monitor_form != null)
                                            Parent.monitor.SetLabel();
                                    }
                                    Send_ACK();
                                }
                                else if (!iCON3ConnectStatus.NowMonitor)
                                {
                                    // A monitor packet while monitoring is off is answered with a
                                    // monitor-end command.
                                    Send_MonitorEnd();
                                }
                                else
                                    iCON3ConnectStatus.LastMonitorOK = false;
                                break;
                            default:
                                // Any other code, including a NAK, resends the whole 25-byte
                                // TX_buffer when the last command was a setting write or read;
                                // otherwise pending input is dropped.
                                if (LastCommand == code_setting_write)
                                {
                                    WriteData(TX_buffer, 0, TX_buffer.Length);
                                }
                                else if (LastCommand == code_setting_read)
                                {
                                    WriteData(TX_buffer, 0, TX_buffer.Length);
                                }
                                else
                                    ClearReadBuffer();
                                break;
                        }
                        // Burst-read follow-ups are driven by any read reply, even one that failed
                        // the checksum. The next chunk is requested anyway, and no chunk is
                        // retried.
                        if (burst_read)
                        {
                            // Only read replies advance the burst; the last request asks for
                            // whatever remains below 16.
                            if (RX_buffer[2] == code_setting_read)
                            {
                                byte maxsample;
                                if (burst_length > 0x10)
                                {
                                    maxsample = 0x10;
                                    burst_length -= 0x10;
                                }
                                else if (burst_length > 0x00)
                                {
                                    maxsample = (byte)burst_length;
                                    burst_length = 0;
                                }
                                else
                                {
                                    // Reached on the reply after burst_length hits 0: marks the
                                    // read complete for Send_SettingRead's wait and returns,
                                    // skipping any later replies in this snapshot.
                                    burst_length = 0;
                                    burst_read = false;
                                    iCON3ConnectStatus.LastSettingReadOK = true;
                                    iCON3ConnectStatus.NowSettingReading = false;
                                    now_recieve = false;
                                    return;
                                }

                                // burst_count is counted here, but chunk addresses come from
                                // burst_addr alone.
                                burst_addr += 0x10;
                                burst_count++;
                                byte[] data = new byte[0x10];

                                send_data(code_setting_read, maxsample, burst_addr, data);
                            }
                        }
                    }
                }
                now_recieve = false;
            }
        }
        private void Event_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Tick count before parsing, stored into time only after received() returns.
            long timea = Environment.TickCount;
            received();
            time = timea;
        }

        private void Event_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
        }

        /// <summary>
        /// Hides SerialPort.Open; a port this class opened and never closed through CloseCOM is
        /// disposed before reopening.
        /// </summary>
        public void Open()
        {
            if (userOpen)
                Dispose(true);
            base.Open();
            // BaseStream is only available while open, so it is captured right after opening for
            // CloseCOM.
            SafeBaseStream = base.BaseStream;
        }


        /// <summary>
        /// Returns true if the port was already open or opened now; any exception from Open gives
        /// false and leaves userOpen unchanged.
        /// </summary>
        public bool OpenCOM(bool message=false)
        {
            if (!this.IsOpen)
            {
                try
                {
                    this.Open();
                    userOpen = true;
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        public bool CloseCOM(bool message = false)
        {
            if (IsOpen)
            {
                try
                {
                    // The stream captured in Open is closed before the port; on an exception false
                    // is returned and userOpen stays true.
                    SafeBaseStream.Close();
                    this.Close();
                }
                catch
                {
                    return false;
                }
                userOpen = false;
            }
            return true;
        }

        public string[] GetCOMName()
        {
            // Returns the caller-filled ExistCom_icon3 array itself, or an empty array while it is
            // null; the system's ports are not enumerated here.
            string[] list = ExistCom_icon3;
            if (list == null)
            {
                return new string[0];
            }
            return list;
        }

        public void SetBaudLate(int Baud)
        {
            try
            {
                // An invalid baud rate leaves the previous rate in place without notice.
                this.BaudRate = Baud;
            }
            catch
            {

            }
        }

        public void ClearReadBuffer()
        {
            // Both discard helpers need an open port and swallow errors, so they can be called
            // whether or not the port is open.
            if (IsOpen)
            {
                try
                {
                    this.DiscardInBuffer();
                }
                catch
                {
                }
            }
        }

        public void ClearWriteBuffer()
        {
            if (IsOpen)
            {
                try
                {
                    this.DiscardOutBuffer();
                }
                catch
                {
                }
            }
        }

        public byte[] ReadData(int offset, int length)
        {
            // Reads exactly length bytes, looping because Read may return fewer than asked, each
            // Read blocking up to ReadTimeout; on a timeout, another error or a closed port, the
            // array is returned with unfilled bytes at zero.
            byte[] rxdata = new byte[length];
            if (IsOpen)
            {
                try
                {
                    for (int done = 0; done < length; )
                    {
                        done += Read(rxdata, done, length - done);
                    }
                }
                catch
                {
                    rxdata.Initialize();
                }
            }
            else
            {
                rxdata.Initialize();
            }
            return rxdata;
        }

        public bool WriteData(byte[] data, int offset, int length)
        {
            // The no-reply timer starts before the write, even when the port is closed or the
            // write fails; only received() stopping it keeps the connection alive.
            IntervalTimer.Start();
            if (IsOpen)
            {
                try
                {
                    // Write blocks up to WriteTimeout, 2000 ms, and its exceptions turn into
                    // false.
                    Write(data, offset, length);
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }
    }
}
