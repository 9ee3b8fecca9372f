namespace EasyWriter_6
{
    /// <summary>
    /// Only reached from Form1.ShowWizard, which nothing calls: nothing says what it does.
    /// </summary>
    public class Wizard
    {
        public void ShowWizard(int state)
        {
        }
    }
}
