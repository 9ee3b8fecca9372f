/*
 * Passes live values to the settings tab and the monitor window. In serial mode StartMonitor
 * starts a background thread that polls EVC6_COM every 100 ms while the tab's Link control is
 * enabled. In USB mode the caller pushes values by calling Set and SetLabel. Both collect values
 * on the calling thread and hand them to the UI through BeginInvoke. run is checked in each, so
 * after Close the loop ends and later Set calls post nothing.
 */
using System.Threading;
using System.Windows.Forms;

namespace EasyWriter_6
{
    /// <summary>
    /// リンク中のモニター
    /// シリアル接続ではEVC6を自分のスレッドで読み、USB接続ではCOM_PORT_USBからSet/SetLabelで受け取る。
    /// 値はUIスレッドでセッティングタブとモニター画面に渡す。
    /// </summary>
    public class Monitor
    {
        private EVC6_COM COM;
        private COM_PORT_USB com_port_usb;
        private Thread thread;
        /// <summary>
        /// volatile makes the thread see the false written by Close instead of a cached true.
        /// </summary>
        private volatile bool run = false;
        /// <summary>
        /// 今回のモニター読み込みでスロットル電圧も読んだ
        /// </summary>
        private bool thr_read = false;

        /// <summary>
        /// 値を渡すセッティングタブ（StartMonitorの後に設定される）
        /// </summary>
        public setting_tab s_tab;
        /// <summary>
        /// true:USB接続(COM_PORT_USB) false:シリアル接続(EVC6_COM)
        /// </summary>
        public bool mode_usb;
        /// <summary>
        /// モニター画面（閉じている間はnull）
        /// </summary>
        public monitor_form monitor_form;

        /// <summary>
        /// モニター中
        /// </summary>
        public bool Logging
        {
            get { return run; }
        }

        public Monitor(EVC6_COM com, COM_PORT_USB usb)
        {
            COM = com;
            com_port_usb = usb;
        }

        /// <summary>
        /// モニター開始　シリアル接続の時は読み込みスレッドを立てる
        /// </summary>
        public void StartMonitor()
        {
            // run is set before the thread starts, so the loop does not exit at once.
            run = true;
            if (!mode_usb)
            {
                thread = new Thread(new ThreadStart(MonitorThread));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// モニター終了　どのスレッドからでも、何度でも呼べる
        /// </summary>
        /// <param name="wait">true:読み込みスレッドの終了を待つ</param>
        public void Close(bool wait)
        {
            run = false;
            Thread t = thread;
            // The Join is skipped when Close runs on the monitor thread itself, since joining the
            // current thread would never return.
            if (wait && t != null && t != Thread.CurrentThread)
            {
                t.Join();
            }
            monitor_form f = monitor_form;
            if (f != null && f.IsHandleCreated && !f.IsDisposed)
            {
                // BeginInvoke lets Close run from any thread; it needs a created handle, hence the
                // check above.
                f.BeginInvoke(new MethodInvoker(f.Close));
            }
        }

        /// <summary>
        /// タブがリンク状態の間、100ms毎にEVC6のモニター値を読む
        /// </summary>
        private void MonitorThread()
        {
            while (run)
            {
                setting_tab tab = s_tab;
                if (tab != null && tab.Link.Enabled)
                {
                    // スロットル電圧の学習が待っている時だけ電圧も読む
                    thr_read = tab.RequestThrottle_close || tab.RequestThrottle_open;
                    if (thr_read)
                        COM.GetThrVolt = true;
                    // run is checked again after the read, so values read while Close was running
                    // are not posted.
                    if (COM.GetMonitor() && run)
                    {
                        Set();
                        if (monitor_form != null)
                            SetLabel();
                    }
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// 今のモニター値 0:ブースト 1:ピーク 2:回転数/車速 3:スロットル 4:ブースト補正 5:オフセット補正
        /// （回転数/車速はマップの軸と同じ単位）
        /// </summary>
        public short[] GetValues()
        {
            // sel_rev0_spd1 equal to 1 means the map axis is speed.
            bool spd = s_tab != null && s_tab.data.setting_data.sel_rev0_spd1 == 1;
            if (mode_usb)
            {
                Data_Class_2_4.monitor.evc_monitor m = com_port_usb.MonitorData;
                // Example: RPM_SPD 30 gives 3000 on an rpm axis and 300 on a speed axis.
                return new short[] { m.PRES_CC, m.PEAK_CC, (short)(m.RPM_SPD * (spd ? 10 : 100)), m.THR, m.BOOST_COR, m.OFFSET_COR };
            }
            Data_Class.monitor d = COM.Data.monitor_data;
            return new short[] { d.CC, d.PEAK, (short)(spd ? d.SPEED : d.RPM), d.THROTTLE, d.COMP_CC, d.COMP_AC };
        }

        /// <summary>
        /// 選択中のマップ(A:0,B:1,C:2)
        /// </summary>
        private int GetSelABC()
        {
            return mode_usb ? com_port_usb.MonitorData.STATUS_FLG.ABC : COM.Data.monitor_data.SelABC;
        }

        /// <summary>
        /// モニター値をセッティングタブのカーソルに渡す（UIスレッドで反映）
        /// </summary>
        public void Set()
        {
            setting_tab tab = s_tab;
            if (!run || tab == null || !tab.IsHandleCreated)
                return;
            short[] v = GetValues();
            int abc = GetSelABC();
            // The voltage is taken on the calling thread along with the other values, and is used
            // only when thrv is true.
            int thr = COM.Data.monitor_data.THROTTLE_VOLT;
            // スロットル電圧はシリアル接続のモニターが今回読んだ時だけ渡す（学習ボタンの後に読んだ値）
            bool thrv = !mode_usb && thr_read;
            // v, abc, thr and thrv are captured before posting, so the UI applies this snapshot
            // even if newer values arrive first.
            tab.BeginInvoke(new MethodInvoker(delegate
            {
                tab.NumX = v[2];
                tab.NumY = v[3];
                tab.EVC_SelABC = abc;
                if (thrv)
                {
                    tab.Throttle = thr;
                    tab.SetThrVolt();
                }
                tab.dataGridView1_Refresh();
            }));
        }

        /// <summary>
        /// モニター画面の表示を更新する（UIスレッドで反映）
        /// </summary>
        public void SetLabel()
        {
            monitor_form f = monitor_form;
            if (f == null || !f.IsHandleCreated || f.IsDisposed)
                return;
            short[] v = GetValues();
            int abc = GetSelABC();
            f.BeginInvoke(new MethodInvoker(delegate { f.SetLabel(v, abc); }));
        }

        /// <summary>
        /// モニター画面を開く
        /// </summary>
        public void Show(Form1 owner, EVC6_COM com, COM_PORT_USB usb)
        {
            COM = com;
            com_port_usb = usb;
            // Only one window is kept; a later Show reuses it and activates it, while COM and
            // com_port_usb are replaced on every call.
            if (monitor_form == null)
            {
                monitor_form = new monitor_form(this);
                monitor_form.Show(owner);
            }
            monitor_form.Activate();
        }
    }
}
