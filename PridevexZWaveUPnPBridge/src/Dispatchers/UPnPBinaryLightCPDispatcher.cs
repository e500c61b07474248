/*
 * Attaches the binary light control point form's load, closing, toggle and scan events to the
 * UPnPBinaryLightCPActions handlers, and detaches them in Drop.
 */
using Pridevex.ZWave.UPnPBridge.Models;
using Pridevex.ZWave.UPnPBridge.UI;
using Pridevex.ZWave.UPnPBridge.Classes;
using Pridevex.ZWave.UPnPBridge.Interfaces;

namespace Pridevex.ZWave.UPnPBridge.Dispatchers {
    public class UPnPBinaryLightCPDispatcher : IViewDispatcher {
        public void Bind(IView view, ActionCollection actions, DocumentModel documentModel) {
            // The cast fails with InvalidCastException for any other view type.
            UPnPBinaryLightCPForm form = (UPnPBinaryLightCPForm)view;

            form.Load += actions.UPnPBinaryLightCPActions.OnFormLoad;
			form.FormClosing += actions.UPnPBinaryLightCPActions.OnFormClosing;

			form.ButtonToggle.Click += actions.UPnPBinaryLightCPActions.OnButtonToggleClick;
			form.ButtonScan.Click += actions.UPnPBinaryLightCPActions.OnButtonScanClick;
        }

        /// <summary>
        /// Must remove exactly the handlers Bind added, or leftover subscriptions keep the actions
        /// object reachable from the form.
        /// </summary>
        public void Drop(IView view, ActionCollection actions, DocumentModel documentModel) {
            UPnPBinaryLightCPForm form = (UPnPBinaryLightCPForm)view;

            form.Load -= actions.UPnPBinaryLightCPActions.OnFormLoad;
			form.FormClosing -= actions.UPnPBinaryLightCPActions.OnFormClosing;

			form.ButtonToggle.Click -= actions.UPnPBinaryLightCPActions.OnButtonToggleClick;
			form.ButtonScan.Click -= actions.UPnPBinaryLightCPActions.OnButtonScanClick;
		}
    }
}
