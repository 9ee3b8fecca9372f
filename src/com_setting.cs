/*
 * A dialog for choosing between automatic search and a fixed serial port, both held in COM_PORT.
 * When shown, it loads the current choice and the port names from COM_PORT. OK writes the radio
 * state and the combo text back through the Set methods and closes with DialogResult.OK. The check
 * button tries a search with the dialog's values without keeping them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;

namespace EasyWriter_6
{
    public partial class com_setting : Form
    {
        /// <summary>
        /// SetPri reads this only when the form is shown, so any values set on it before showing
        /// are the ones displayed.
        /// </summary>
        public EVC6_COM COM_PORT = new EVC6_COM();
        private void SetPri()
        {
            this.radioButton1.Checked = COM_PORT.AutoSerch;
            this.radioButton2.Checked = !COM_PORT.AutoSerch;
            SetComLists(COM_PORT.GetCOMName());

            // If the saved port is not in the list, nothing is selected, so the combo text is left
            // empty.
            if (this.comboBox1.Items.Contains(COM_PORT.ManualSerch))
            {
                this.comboBox1.SelectedIndex = this.comboBox1.Items.IndexOf(COM_PORT.ManualSerch);
            }
            else
            {
                this.comboBox1.SelectedText = null;
                this.comboBox1.SelectedIndex = -1;
            }
            
        }
        public com_setting()
        {
            InitializeComponent();
            this.CancelButton = Cancel;
            this.AcceptButton = OK;
        }
        /// <summary>
        /// With ImageWrite true, automatic search and the check button are disabled and only the
        /// manual option is available. No AcceptButton is set, so Enter presses OK only when OK has
        /// focus.
        /// </summary>
        public com_setting(bool ImageWrite)
        {
            InitializeComponent();
            this.CancelButton = Cancel;
            radioButton1.Enabled = !ImageWrite;
            radioButton2.Enabled = ImageWrite;
            com_check.Enabled = !ImageWrite;
        }
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            comboBox1.Enabled = radioButton2.Checked;
        }

        public void SetComLists(string[] strs)
        {
            comboBox1.Items.Clear();
            comboBox1.Items.AddRange(strs);
        }

        /// <summary>
        /// comboBox1.Text is saved even in automatic mode, and it may be empty.
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            COM_PORT.SetAutoSerch(radioButton1.Checked);
            COM_PORT.SetManualSerch(comboBox1.Text);
            Close();
        }

        private void com_setting_Shown(object sender, EventArgs e)
        {
            SetPri();
        }

        private void comboBox1_TextChanged(object sender, EventArgs e)
        {
            // Any text that is not one of the listed port names is wiped, so the combo holds
            // either an item or nothing.
            if (this.comboBox1.Items.Contains(this.comboBox1.Text))
            {
                this.comboBox1.SelectedItem = this.comboBox1.Text;
            }
            else
            {
                this.comboBox1.Text = "";
            }
        }

        private void com_check_Click(object sender, EventArgs e)
        {
            // The test writes COM_PORT's fields directly and restores the saved values afterwards,
            // so only OK keeps a choice. Manual mode with no port picked returns before any
            // search.
            bool flg_auto = COM_PORT.AutoSerch; //Ž«‘Oî•ñ“Ç‚İ‚İ
            string port_name = COM_PORT.ManualSerch;
            if (!this.radioButton1.Checked && this.comboBox1.Text == "")
            {
                return;
            }

            COM_PORT.AutoSerch = this.radioButton1.Checked;
            COM_PORT.ManualSerch = this.comboBox1.Text;


            if (COM_PORT.SerchEVC6(true))
            {
                MessageBox.Show(EVC6Language.mes_findevc6[EVC6Language.Language]);
            }
            else
            {
                MessageBox.Show(EVC6Language.mes_err_findevc6[EVC6Language.Language]);
            }

            //Œ³‚É–ß‚³‚È‚¢‚Æ‚¶‚á‚Ü‚Á‚Ä‚é‚Ì‚Ærety ‚à“®‚­H
            COM_PORT.AutoSerch = flg_auto;
            COM_PORT.ManualSerch = port_name;

        }
    }
}
