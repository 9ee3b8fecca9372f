using System;
using System.Windows.Forms;

namespace EasyWriter_6
{
    /// <summary>
    /// 割付の入力: asks for the constant to add to the selected cells, or the factor to multiply
    /// them by. The caller sets Text and the explanation.
    /// </summary>
    public partial class Waritsuke_Form : Form
    {
        public Waritsuke_Form()
        {
            InitializeComponent();
        }

        public void SetLabelText(string text)
        {
            label1.Text = text;
        }

        /// <summary>
        /// The number entered; 0 when it is not a number (OK is only enabled for a number).
        /// </summary>
        public decimal GetValue()
        {
            decimal value;
            return decimal.TryParse(textBox1.Text, out value) ? value : 0;
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            decimal value;
            OK.Enabled = decimal.TryParse(textBox1.Text, out value);
        }
    }
}
