/*
 * Shows the latest monitor values as a column of numbers beside their localized names, with the
 * current map as a letter. The Monitor passed in feeds it through SetLabel and has its reference
 * cleared when the window closes.
 */
using System;
using System.Windows.Forms;

namespace EasyWriter_6
{
    /// <summary>
    /// モニター画面　Monitor.SetLabelで更新される
    /// </summary>
    public partial class monitor_form : Form
    {
        private Monitor monitor;

        public monitor_form(Monitor mon)
        {
            InitializeComponent();
            monitor = mon;
            int lang = EVC6Language.Language;
            label1.Text = EVC6Language.mes_boost[lang] + "\r\n" +
                EVC6Language.mes_peak[lang] + "\r\n" +
                EVC6Language.mes_rev[lang] + " / " + EVC6Language.mes_speed[lang] + "\r\n" +
                EVC6Language.mes_throttle[lang] + "\r\n" +
                EVC6Language.mes_bstcor[lang] + "\r\n" +
                EVC6Language.mes_ofcor[lang] + "\r\n" +
                "MAP";
        }

        /// <summary>
        /// 値の表示 並びはMonitor.GetValuesと同じ
        /// </summary>
        public void SetLabel(short[] v, int abc)
        {
            // abc & 3 keeps the index inside the four characters: 0, 1 and 2 give A, B and C, and
            // 3 gives '?'.
            label2.Text = v[0] + "\r\n" + v[1] + "\r\n" + v[2] + "\r\n" + v[3] + "\r\n" + v[4] + "\r\n" + v[5] + "\r\n" + "ABC?"[abc & 3];
        }

        private void monitor_form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Leaves the Monitor without a reference to this closed window.
            monitor.monitor_form = null;
        }
    }
}
