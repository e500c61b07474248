namespace Pridevex.ZWave.Devices
{
    /// <summary>
    /// A Zensor-Net routing slave Z-Wave module on the serial API.
    /// </summary>
    public interface IZensorNetRoutingSlave
    {
    }
}
