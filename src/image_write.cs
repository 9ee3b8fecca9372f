using System.Windows.Forms;

namespace EasyWriter_6
{
    /// <summary>
    /// Only added by Form1.ImageWrite_Add, which the code keeps hidden (ImageSendMasterEnable): nothing says what it does.
    /// </summary>
    public class image_write : UserControl
    {
    }
}
