namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// TYPE byte of a Serial API data frame.
    /// </summary>
    public enum FrameTypes : byte
    {
        REQUEST = 0x00,
        RESPONSE = 0x01,
    }
}
