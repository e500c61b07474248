/*
 * Connects a ControllerForm's load, closing and control click events, plus the document model's
 * state-change event, to the handlers in the controller-form action set, and later disconnects
 * them. Bind and Drop take the same three arguments and touch the same fourteen subscriptions in
 * the same order, so the two lists must be edited together. Drop is the only path shown that
 * removes the model subscription.
 */
using Pridevex.ZWave.UPnPBridge.Classes;
using Pridevex.ZWave.UPnPBridge.Interfaces;
using Pridevex.ZWave.UPnPBridge.Models;
using Pridevex.ZWave.UPnPBridge.UI;


namespace Pridevex.ZWave.UPnPBridge.Dispatchers
{
    public class ControllerFormDispatcher : IViewDispatcher
    {
        /// <summary>
        /// Attaches the view and model handlers. Calling it twice on the same view adds each
        /// handler twice, so each click would then run its action twice.
        /// </summary>
        public void Bind(IView view, ActionCollection actions, DocumentModel documentModel)
        {
            // The view must be a ControllerForm; any other IView makes this cast throw
            // InvalidCastException before any handler is attached.
            var v_View = (ControllerForm) view;
            
            v_View.Load += actions.ControllerFormActions.OnFormLoad;
            v_View.FormClosing += actions.ControllerFormActions.OnFormClosing;
            v_View.vcResetToolStripButton.Click += actions.ControllerFormActions.OnResetControllerClick;
            v_View.vcStartLearnModeToolStripButton.Click += actions.ControllerFormActions.OnStartLearnModeClick;
            v_View.vcRequestUpdateToolStripButton.Click += actions.ControllerFormActions.OnRequestNetworkUpdateClick;
            v_View.vcCreateNewPrimaryToolStripButton.Click += actions.ControllerFormActions.OnCreateNewPrimaryClick;
            v_View.vcShiftToolStripButton.Click += actions.ControllerFormActions.OnShiftControllerClick;
            v_View.vcBtnLoadCClassesFromDeviceMemory.Click += actions.ControllerFormActions.OnLoadCClassesFromDeviceMemory;
            v_View.vcBtnSaveCClassesToDeviceMemory.Click += actions.ControllerFormActions.OnSaveCClassesToDeviceMemory;
            // These handlers are subscribed to Click rather than CheckedChanged, so setting
            // Checked from code does not invoke them.
            v_View.vcSucRadioButton.Click += actions.ControllerFormActions.OnSUCNetworkRoleOptionClick;
            v_View.vcSisRadioButton.Click += actions.ControllerFormActions.OnSISNetworkRoleOptionClick;
            v_View.vcNoneRadioButton.Click += actions.ControllerFormActions.OnNoneNetworkRoleOptionClick;
            v_View.vcCmdAssign.Click += actions.ControllerFormActions.OnAssignNetworkRoleOptionClick;
            
            // The model keeps a reference to this handler, so the action object stays reachable
            // until Drop removes it, even after the form closes.
            documentModel.DocumentModelStateChanged += actions.ControllerFormActions.OnDocumentModelStateChanged;
        }

        /// <summary>
        /// Delegate removal matches on target and method, so each line detaches only if
        /// ControllerFormActions returns the same instance it did during Bind; an unmatched removal
        /// is silently ignored.
        /// </summary>
        public void Drop(IView view, ActionCollection actions, DocumentModel documentModel)
        {
            var v_View = (ControllerForm) view;

            v_View.Load -= actions.ControllerFormActions.OnFormLoad;
            v_View.FormClosing -= actions.ControllerFormActions.OnFormClosing;
            v_View.vcResetToolStripButton.Click -= actions.ControllerFormActions.OnResetControllerClick;
            v_View.vcStartLearnModeToolStripButton.Click -= actions.ControllerFormActions.OnStartLearnModeClick;
            v_View.vcRequestUpdateToolStripButton.Click -= actions.ControllerFormActions.OnRequestNetworkUpdateClick;
            v_View.vcCreateNewPrimaryToolStripButton.Click -= actions.ControllerFormActions.OnCreateNewPrimaryClick;
            v_View.vcShiftToolStripButton.Click -= actions.ControllerFormActions.OnShiftControllerClick;
            v_View.vcBtnLoadCClassesFromDeviceMemory.Click -= actions.ControllerFormActions.OnLoadCClassesFromDeviceMemory;
            v_View.vcBtnSaveCClassesToDeviceMemory.Click -= actions.ControllerFormActions.OnSaveCClassesToDeviceMemory;
            v_View.vcSucRadioButton.Click -= actions.ControllerFormActions.OnSUCNetworkRoleOptionClick;
            v_View.vcSisRadioButton.Click -= actions.ControllerFormActions.OnSISNetworkRoleOptionClick;
            v_View.vcNoneRadioButton.Click -= actions.ControllerFormActions.OnNoneNetworkRoleOptionClick;
            v_View.vcCmdAssign.Click -= actions.ControllerFormActions.OnAssignNetworkRoleOptionClick;
            
            documentModel.DocumentModelStateChanged -= actions.ControllerFormActions.OnDocumentModelStateChanged;
        }
    }
}
