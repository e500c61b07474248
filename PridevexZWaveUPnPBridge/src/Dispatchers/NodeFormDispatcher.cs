/*
 * Subscribes the node window's load, closing and sixteen button clicks to handlers of one
 * NodeFormActions object, and removes them again in Drop. The two methods must list the same
 * event-handler pairs. A delegate is removed only when both target and method match, so a pair
 * left out of Drop keeps that button calling its handler after the view is dropped. The document
 * model argument is not read.
 */
using Pridevex.ZWave.UPnPBridge.Classes;
using Pridevex.ZWave.UPnPBridge.Interfaces;
using Pridevex.ZWave.UPnPBridge.Models;
using Pridevex.ZWave.UPnPBridge.UI;

namespace Pridevex.ZWave.UPnPBridge.Dispatchers
{
    /// <summary>
    /// Wires the nodes window's controls to the handlers in NodeFormActions; Drop removes the same
    /// handlers.
    /// </summary>
    public class NodeFormDispatcher : IViewDispatcher
    {
        public void Bind(IView view, ActionCollection actions, DocumentModel documentModel)
        {
            // A direct cast, so passing any other IView type throws InvalidCastException before
            // any handler is attached.
            NodeForm form = (NodeForm)view;

            form.Load += actions.NodeFormActions.OnFormLoad;
            form.FormClosing += actions.NodeFormActions.OnFormClosing;
            // Each button maps to exactly one handler. Calling Bind twice adds every handler
            // twice, because += does not check for duplicates, and one click would then run the
            // handler twice.
            form.vcAddNodeButton.Click += actions.NodeFormActions.OnAddNodeClick;
            form.vcNetworkWideInclusionButton.Click += actions.NodeFormActions.OnNetworkWideInclusionClick;
            form.vcRemoveNodeButton.Click += actions.NodeFormActions.OnRemoveNodeClick;
            form.vcNodeInfoButton.Click += actions.NodeFormActions.OnNodeInfoClick;
            form.vcIsFailedButton.Click += actions.NodeFormActions.OnIsFailedClick;
            form.vcRemoveFailedButton.Click += actions.NodeFormActions.OnRemoveFailedClick;
            form.vcReplaceFailedButton.Click += actions.NodeFormActions.OnReplaceFailedClick;
            form.vcSetSucNodeIdButton.Click += actions.NodeFormActions.OnSetSucNodeIdClick;
            form.vcSetWakeUpIntervalButton.Click += actions.NodeFormActions.OnSetWakeUpIntervalClick;
            form.vcNopButton.Click += actions.NodeFormActions.OnNopClick;
            form.vcBasicSetOnButton.Click += actions.NodeFormActions.OnBasicSetOnClick;
            form.vcBasicSetOffButton.Click += actions.NodeFormActions.OnBasicSetOffClick;
            form.vcSwitchAllOnButton.Click += actions.NodeFormActions.OnSwitchAllOnClick;
            form.vcSwitchAllOffButton.Click += actions.NodeFormActions.OnSwitchAllOffClick;
            form.vcBasicGetStartButton.Click += actions.NodeFormActions.OnBasicGetStartClick;
            form.vcBasicGetStopButton.Click += actions.NodeFormActions.OnBasicGetStopClick;
        }

        /// <summary>
        /// Drop should get the same actions object that Bind got. If actions.NodeFormActions yields
        /// a different object than it did at Bind, the -= lines match nothing and the old handlers
        /// stay attached.
        /// </summary>
        public void Drop(IView view, ActionCollection actions, DocumentModel documentModel)
        {
            NodeForm form = (NodeForm)view;

            // Removing a handler that was never added does nothing, so Drop is harmless on an
            // unbound form. Each -= removes one subscription, so a form bound twice needs two
            // Drops.
            form.Load -= actions.NodeFormActions.OnFormLoad;
            form.FormClosing -= actions.NodeFormActions.OnFormClosing;
            form.vcAddNodeButton.Click -= actions.NodeFormActions.OnAddNodeClick;
            form.vcNetworkWideInclusionButton.Click -= actions.NodeFormActions.OnNetworkWideInclusionClick;
            form.vcRemoveNodeButton.Click -= actions.NodeFormActions.OnRemoveNodeClick;
            form.vcNodeInfoButton.Click -= actions.NodeFormActions.OnNodeInfoClick;
            form.vcIsFailedButton.Click -= actions.NodeFormActions.OnIsFailedClick;
            form.vcRemoveFailedButton.Click -= actions.NodeFormActions.OnRemoveFailedClick;
            form.vcReplaceFailedButton.Click -= actions.NodeFormActions.OnReplaceFailedClick;
            form.vcSetSucNodeIdButton.Click -= actions.NodeFormActions.OnSetSucNodeIdClick;
            form.vcSetWakeUpIntervalButton.Click -= actions.NodeFormActions.OnSetWakeUpIntervalClick;
            form.vcNopButton.Click -= actions.NodeFormActions.OnNopClick;
            form.vcBasicSetOnButton.Click -= actions.NodeFormActions.OnBasicSetOnClick;
            form.vcBasicSetOffButton.Click -= actions.NodeFormActions.OnBasicSetOffClick;
            form.vcSwitchAllOnButton.Click -= actions.NodeFormActions.OnSwitchAllOnClick;
            form.vcSwitchAllOffButton.Click -= actions.NodeFormActions.OnSwitchAllOffClick;
            form.vcBasicGetStartButton.Click -= actions.NodeFormActions.OnBasicGetStartClick;
            form.vcBasicGetStopButton.Click -= actions.NodeFormActions.OnBasicGetStopClick;
        }
    }
}
