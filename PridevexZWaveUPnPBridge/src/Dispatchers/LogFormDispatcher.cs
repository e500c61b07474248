/*
 * Connects a LogForm to one LogFormActions object: Bind subscribes and Drop unsubscribes the same
 * two handlers, so the form stops calling them after a drop.
 */
using Pridevex.ZWave.UPnPBridge.Classes;
using Pridevex.ZWave.UPnPBridge.Interfaces;
using Pridevex.ZWave.UPnPBridge.Models;
using Pridevex.ZWave.UPnPBridge.UI;

namespace Pridevex.ZWave.UPnPBridge.Dispatchers
{
    /// <summary>
    /// Wires the log window's load and closing to LogFormActions; Drop removes the same handlers.
    /// </summary>
    public class LogFormDispatcher : IViewDispatcher
    {
        public void Bind(IView view, ActionCollection actions, DocumentModel documentModel)
        {
            // A direct cast, so any other IView type throws InvalidCastException; the document
            // model is not read.
            LogForm form = (LogForm)view;
            form.Load += actions.LogFormActions.OnFormLoad;
            form.FormClosing += actions.LogFormActions.OnFormClosing;
        }

        public void Drop(IView view, ActionCollection actions, DocumentModel documentModel)
        {
            LogForm form = (LogForm)view;
            form.Load -= actions.LogFormActions.OnFormLoad;
            form.FormClosing -= actions.LogFormActions.OnFormClosing;
        }
    }
}
