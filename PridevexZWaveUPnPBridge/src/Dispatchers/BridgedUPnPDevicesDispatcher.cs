/*
 * Hooks the bridged-devices form's load, closing and three button click events to handlers in the
 * shared action collection, and unhooks them again. Bind and Drop must be called as a pair with
 * the same actions object, because removal only matches a delegate with the same target and
 * method.
 */
using Pridevex.ZWave.UPnPBridge.Models;
using Pridevex.ZWave.UPnPBridge.UI;
using Pridevex.ZWave.UPnPBridge.Classes;
using Pridevex.ZWave.UPnPBridge.Interfaces;

namespace Pridevex.ZWave.UPnPBridge.Dispatchers {
    public class BridgedUPnPDevicesDispatcher : IViewDispatcher {
        public void Bind(IView view, ActionCollection actions, DocumentModel documentModel) {
            // Throws InvalidCastException if the view is any other form type.
            BridgedUPnPDevicesForm form = (BridgedUPnPDevicesForm)view;

            form.Load += actions.BridgedUPnPDevicesActions.OnFormLoad;
			form.FormClosing += actions.BridgedUPnPDevicesActions.OnFormClosing;

            form.BridgedUPnPDeviceView.BindDeviceButton.Click += actions.BridgedUPnPDevicesActions.OnBindDeviceClick;
            form.BridgedUPnPDeviceView.BindMediaDeviceButton.Click += actions.BridgedUPnPDevicesActions.OnBindMediaDeviceClick;
            form.BridgedUPnPDeviceView.UnBindDeviceButton.Click += actions.BridgedUPnPDevicesActions.OnUnBindDeviceClick;
        }

        /// <summary>
        /// Removing a handler that was never added does nothing, so Drop before Bind is harmless,
        /// but a second Bind without a Drop makes every event fire twice.
        /// </summary>
        public void Drop(IView view, ActionCollection actions, DocumentModel documentModel) {
            BridgedUPnPDevicesForm form = (BridgedUPnPDevicesForm)view;

            form.Load -= actions.BridgedUPnPDevicesActions.OnFormLoad;
			form.FormClosing -= actions.BridgedUPnPDevicesActions.OnFormClosing;

            form.BridgedUPnPDeviceView.BindDeviceButton.Click -= actions.BridgedUPnPDevicesActions.OnBindDeviceClick;
            form.BridgedUPnPDeviceView.BindMediaDeviceButton.Click -= actions.BridgedUPnPDevicesActions.OnBindMediaDeviceClick;
            form.BridgedUPnPDeviceView.UnBindDeviceButton.Click -= actions.BridgedUPnPDevicesActions.OnUnBindDeviceClick;
        }
    }
}
