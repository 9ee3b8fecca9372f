namespace EasyWriter_6
{
    /// <summary>
    /// Only created by COM_PORT_USB (systemPower) and never used further: nothing says what it does.
    /// </summary>
    public class PowerClass
    {
    }
}
