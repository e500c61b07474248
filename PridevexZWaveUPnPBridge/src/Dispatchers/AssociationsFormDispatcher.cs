/*
 * Connects the associations window to AssociationsFormActions and disconnects it again. Bind hooks
 * the form's load and closing, its three buttons, the current-group change of the associative
 * groups currency manager and the document model's state change. Drop removes exactly the same
 * seven handlers.
 */
using Pridevex.ZWave.UPnPBridge.Classes;
using Pridevex.ZWave.UPnPBridge.Interfaces;
using Pridevex.ZWave.UPnPBridge.Models;
using Pridevex.ZWave.UPnPBridge.UI;

namespace Pridevex.ZWave.UPnPBridge.Dispatchers
{
    /// <summary>
    /// Wires the associations window's controls, the selected group and the document model to the
    /// handlers in AssociationsFormActions; Drop removes the same handlers.
    /// </summary>
    public class AssociationsFormDispatcher : IViewDispatcher
    {
        public void Bind(IView view, ActionCollection actions, DocumentModel documentModel)
        {
            AssociationsForm form = (AssociationsForm)view;

            form.Load += actions.AssociationsFormActions.OnFormLoad;
            form.FormClosing += actions.AssociationsFormActions.OnFormClosing;
            form.vcGetAssociationsButton.Click += actions.AssociationsFormActions.OnGetAssociationsClick;
            form.vcCreateAssociationButton.Click += actions.AssociationsFormActions.OnCreateAssociationClick;
            form.vcRemoveAssociationButton.Click += actions.AssociationsFormActions.OnRemoveAssociationClick;
            // These two handlers sit on the document model, not on the form, so they keep firing
            // for as long as they are attached, whether the window is shown or hidden.
            documentModel.AssociativeGroupsCurrencyManager.CurrentChanged += actions.AssociationsFormActions.OnAssociativeGroupChanged;
            documentModel.DocumentModelStateChanged += actions.AssociationsFormActions.OnDocumentModelStateChanged;
        }

        /// <summary>
        /// Reads actions.AssociationsFormActions again, which returns the instance Bind used, so
        /// the delegates built here match the ones that were added.
        /// </summary>
        public void Drop(IView view, ActionCollection actions, DocumentModel documentModel)
        {
            AssociationsForm form = (AssociationsForm)view;

            // Each removal must name the same event and handler as in Bind; any handler left out
            // here stays attached.
            form.Load -= actions.AssociationsFormActions.OnFormLoad;
            form.FormClosing -= actions.AssociationsFormActions.OnFormClosing;
            form.vcGetAssociationsButton.Click -= actions.AssociationsFormActions.OnGetAssociationsClick;
            form.vcCreateAssociationButton.Click -= actions.AssociationsFormActions.OnCreateAssociationClick;
            form.vcRemoveAssociationButton.Click -= actions.AssociationsFormActions.OnRemoveAssociationClick;
            documentModel.AssociativeGroupsCurrencyManager.CurrentChanged -= actions.AssociationsFormActions.OnAssociativeGroupChanged;
            documentModel.DocumentModelStateChanged -= actions.AssociationsFormActions.OnDocumentModelStateChanged;
        }
    }
}
