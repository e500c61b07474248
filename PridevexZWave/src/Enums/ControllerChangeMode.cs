namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Mode byte of ZW_CONTROLLER_CHANGE.
    /// </summary>
    public enum ControllerChangeMode : byte
    {
        Start = 0x02,
        Stop = 0x05,
        StopFailed = 0x06,
    }
}
