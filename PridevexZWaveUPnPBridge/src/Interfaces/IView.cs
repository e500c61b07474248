namespace Pridevex.ZWave.UPnPBridge.Interfaces
{
    /// <summary>
    /// A window whose events a dispatcher binds to the actions.
    /// </summary>
    public interface IView
    {
    }
}
