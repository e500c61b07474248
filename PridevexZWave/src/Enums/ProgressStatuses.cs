namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Progress of a long running function.
    /// </summary>
    public enum ProgressStatuses
    {
        None,
        Started,
        InProgress,
        Completed,
        Failed,
    }
}
