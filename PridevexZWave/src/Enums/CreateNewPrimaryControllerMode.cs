namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Mode byte of ZW_CREATE_NEW_PRIMARY.
    /// </summary>
    public enum CreateNewPrimaryControllerMode : byte
    {
        Start = 0x02,
        Stop = 0x05,
        StopFailed = 0x06,
    }
}
