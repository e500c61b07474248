namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Whether a command is to be sent substituted (encapsulated the way the received frame was).
    /// </summary>
    public enum SubstituteModes
    {
        Undefined,
        Required,
        NotRequired,
    }
}
