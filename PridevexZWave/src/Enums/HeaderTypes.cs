namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// First byte of a Serial API transmission: start of a data frame or a single control byte.
    /// </summary>
    public enum HeaderTypes : byte
    {
        StartOfFrame = 0x01,
        Acknowledge = 0x06,
        NotAcknowledged = 0x15,
        Can = 0x18,
    }
}
