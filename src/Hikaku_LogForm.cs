/*
 * A log_form subclass whose own layout only moves button1 and sets its size, icon and title.
 */
using System.Windows.Forms;

namespace EasyWriter_6
{
    /// <summary>
    /// 2012/05/08
    /// //‡²è•p‚É’Ç‰Á
    /// </summary>
    public partial class Hikaku_LogForm : log_form
    {
        public Hikaku_LogForm()
            :base()
        {
            InitializeComponent();
        }
    }
}
