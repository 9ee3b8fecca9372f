using System;
using System.Windows.Forms;

namespace EasyWriter_6
{
    /// <summary>
    /// データロックナンバーの入力画面
    /// </summary>
    public partial class LockForm : Form
    {
        /// <summary>
        /// status 0：現在のナンバーを入力　1：新しいナンバーを入力　2：確認のため再入力
        /// </summary>
        public LockForm(int status)
        {
            InitializeComponent();
            this.AcceptButton = OK;
            this.CancelButton = Cancel;
            // Mono takes the first key typed into a NumericUpDown whose text was last set to the
            // same text (as EndInit does) for its own change, and Value misses it; a real change
            // of the value clears that.
            foreach (NumericUpDown digit in new NumericUpDown[] { LockData0, LockData1, LockData2, LockData3 })
            {
                digit.Value = 1;
                digit.Value = 0;
            }
            switch (status)
            {
                case 0:
                    label1.Text = EVC6Language.mes_lock[EVC6Language.Language];
                    break;
                case 1:
                    label1.Text = EVC6Language.mes_newcode[EVC6Language.Language];
                    break;
                default:
                    label1.Text = EVC6Language.mes_conf[EVC6Language.Language];
                    break;
            }
        }

        /// <summary>
        /// Packs the four digits as setting_tab's lock page does: LockData0 is the top nibble, so
        /// 1,2,3,4 gives 0x1234. 0 means no lock.
        /// </summary>
        public ushort GetLockData()
        {
            return Convert.ToUInt16((Convert.ToUInt16(LockData0.Value) << 12) +
             (Convert.ToUInt16(LockData1.Value) << 8) +
             (Convert.ToUInt16(LockData2.Value) << 4) +
             (Convert.ToUInt16(LockData3.Value)));
        }
    }
}
