/*
 * About window showing versions stored as hundredths with two decimals, so 1000 shows as 10.00;
 * SetVersion shows "Disconnecting" for a zero valve or display version, and the button closes the
 * form.
 */
using System;
using System.Windows.Forms;

namespace EasyWriter_6
{
    public partial class VersionForm : Form
    {
        public VersionForm()
        {
            InitializeComponent();
            Str_EWVer.Text = string.Format("{0,0:F2}", INIFile.EW6VER / 100.0);
        }
        private string ToStrVersion(int num)
        {
            return string.Format("{0,0:F2}", num / 100.0);
        }
        public void SetVersion(int V, int D)
        {
            string strV = ToStrVersion(V);
            string strD = ToStrVersion(D);
            Str_ValveVer.Text = (V != 0 ? strV : "Disconnecting");
            Str_DisplayVer.Text = (D != 0? strD : "Disconnecting");
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
