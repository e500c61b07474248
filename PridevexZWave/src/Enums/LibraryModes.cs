namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Z-Wave library type, as reported by ZW_GET_VERSION.
    /// </summary>
    public enum LibraryModes : byte
    {
        None = 0x00,
        StaticController = 0x01,
        Controller = 0x02,
        EnhancedSlave = 0x03,
        Slave = 0x04,
        Installer = 0x05,
        RoutingSlave = 0x06,
        Bridge = 0x07,
        DeviceUnderTest = 0x08,
    }
}
