namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Kind of LED on a device.
    /// </summary>
    public enum LedTypes
    {
        Unknown,
        Power,
        Status,
        Activity,
    }
}
