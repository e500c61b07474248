namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Learn mode state: the status byte of a ZW_SET_LEARN_MODE callback, or NotSet/Disabled when
    /// no learn mode ran.
    /// </summary>
    public enum LearnMode : byte
    {
        NotSet = 0x00,
        Started = 0x01,
        Done = 0x06,
        Failed = 0x07,
        Deleted = 0x80,
        Disabled = 0xFF,
    }
}
