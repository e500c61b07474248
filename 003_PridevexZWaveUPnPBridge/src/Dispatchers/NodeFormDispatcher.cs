using Pridevex.ZWave.UPnPBridge.Classes;
using Pridevex.ZWave.UPnPBridge.Interfaces;
using Pridevex.ZWave.UPnPBridge.Models;

namespace Pridevex.ZWave.UPnPBridge.Dispatchers
{
    // Placeholder until issue 7 writes this dispatcher: it binds nothing yet.
    public class NodeFormDispatcher : IViewDispatcher
    {
        public void Bind(IView view, ActionCollection actions, DocumentModel documentModel) { }
        public void Drop(IView view, ActionCollection actions, DocumentModel documentModel) { }
    }
}
