using Pridevex.ZWave.UPnPBridge.Classes;
using Pridevex.ZWave.UPnPBridge.Models;

namespace Pridevex.ZWave.UPnPBridge.Interfaces
{
    /// <summary>
    /// Attaches a view's events to the actions (Bind) and detaches the same handlers (Drop).
    /// </summary>
    public interface IViewDispatcher
    {
        void Bind(IView view, ActionCollection actions, DocumentModel documentModel);
        void Drop(IView view, ActionCollection actions, DocumentModel documentModel);
    }
}
