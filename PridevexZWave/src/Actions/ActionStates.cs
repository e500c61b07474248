namespace Pridevex.ZWave.Actions
{
    /// <summary>
    /// State of an action. Completed, Failed, Expired and InternalError are final. The done state
    /// is listed under every name the parts use.
    /// </summary>
    public enum ActionStates
    {
        None,
        Running,
        Completed,
        Failed,
        Expired,
        InternalError,

        Complete = Completed,
        Success = Completed,
    }
}
