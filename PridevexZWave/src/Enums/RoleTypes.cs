namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Z-Wave Plus role type (ZWAVEPLUS_INFO_REPORT); Undefined when the node did not report one.
    /// </summary>
    public enum RoleTypes : byte
    {
        ControllerCentralStatic = 0x00,
        ControllerSubStatic = 0x01,
        ControllerPortable = 0x02,
        ControllerPortableReporting = 0x03,
        SlavePortable = 0x04,
        SlaveAlwaysOn = 0x05,
        SlaveRoutingSensor = 0x06,
        SlaveSleepingListening = 0x07,
        Undefined = 0xFF,
    }
}
