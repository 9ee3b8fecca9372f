using System.Globalization;
using System.Resources;
using System.Threading;
using EasyWriter_6;
using Xunit;

namespace EasyWriter_6.Tests
{
    /// <summary>
    /// The windows take their texts from the resources of the UI culture the program sets at start
    /// (Japanese, or English after the language menu and a restart).
    /// </summary>
    public class ResourceTests
    {
        [Theory]
        [InlineData("ja-JP", "ファイル(&F)", "バージョン情報", "一般")]
        [InlineData("en-US", "&File", "Version Information", "General")]
        public void WindowsOpenInTheLanguageOfTheUICulture(string culture, string fileMenu, string versionTitle, string firstPage)
        {
            CultureInfo old = Thread.CurrentThread.CurrentUICulture;
            EVC6Language.SetCulture(culture);
            try
            {
                // What ComponentResourceManager(typeof(Form1)) reads in Form1.InitializeComponent.
                ResourceManager form1 = new ResourceManager("EasyWriter_6.Form1", typeof(VersionForm).Assembly);
                Assert.Equal(fileMenu, form1.GetString("ファイルToolStripMenuItem.Text"));
                using (VersionForm v = new VersionForm())
                {
                    Assert.Equal(versionTitle, v.Text);
                }
                using (setting_tab tab = new setting_tab())
                {
                    Assert.Equal(firstPage, tab.tabControl1.TabPages[0].Text);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = old;
            }
        }
    }
}
