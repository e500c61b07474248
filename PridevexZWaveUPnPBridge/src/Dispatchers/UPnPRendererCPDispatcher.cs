/*
 * Connects a renderer control-point form to its action handlers: Bind subscribes the form's load,
 * closing and six button click events to the matching methods in actions.UPnPRendererCPActions,
 * and Drop unsubscribes the same set.
 */
using System;
using Pridevex.ZWave.Logging;
using Pridevex.ZWave.UPnPBridge.Classes;
using Pridevex.ZWave.UPnPBridge.Interfaces;
using Pridevex.ZWave.UPnPBridge.UI;

namespace Pridevex.ZWave.UPnPBridge.Dispatchers
{
    public class UPnPRendererCPDispatcher : IViewDispatcher
    {

        /// <summary>
        /// Each call adds another subscription, so calling Bind twice without Drop runs every
        /// handler twice per event.
        /// </summary>
        public void Bind(IView view, ActionCollection actions, Models.DocumentModel documentModel)
        {
            // The cast throws InvalidCastException when the view is any other type; documentModel
            // is not used.
            UPnPRendererCPForm form = (UPnPRendererCPForm)view;
            form.Load += new EventHandler(actions.UPnPRendererCPActions.OnFormLoad);
            form.FormClosing += new System.Windows.Forms.FormClosingEventHandler(actions.UPnPRendererCPActions.OnFormClosing);
            form.ButtonReScan.Click += new EventHandler(actions.UPnPRendererCPActions.OnButtonReScanClick);
            form.ButtonPlay.Click += new EventHandler(actions.UPnPRendererCPActions.OnButtonPlayClick);
            form.ButtonPause.Click += new EventHandler(actions.UPnPRendererCPActions.OnButtonPauseClick);
            form.ButtonStop.Click += new EventHandler(actions.UPnPRendererCPActions.OnButtonStopClick);
            form.ButtonPrev.Click += new EventHandler(actions.UPnPRendererCPActions.OnButtonPrevClick);
            form.ButtonNext.Click += new EventHandler(actions.UPnPRendererCPActions.OnButtonNextClick);
        }

        public void Drop(IView view, ActionCollection actions, Models.DocumentModel documentModel)
        {
            UPnPRendererCPForm form = (UPnPRendererCPForm)view;
            // Removing a newly built delegate works because delegates to the same method on the
            // same target compare equal. Passing a different actions object removes nothing and
            // throws no error.
            form.Load -= new EventHandler(actions.UPnPRendererCPActions.OnFormLoad);
            form.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(actions.UPnPRendererCPActions.OnFormClosing);
            form.ButtonReScan.Click -= new EventHandler(actions.UPnPRendererCPActions.OnButtonReScanClick);
            form.ButtonPlay.Click -= new EventHandler(actions.UPnPRendererCPActions.OnButtonPlayClick);
            form.ButtonPause.Click -= new EventHandler(actions.UPnPRendererCPActions.OnButtonPauseClick);
            form.ButtonStop.Click -= new EventHandler(actions.UPnPRendererCPActions.OnButtonStopClick);
            form.ButtonPrev.Click -= new EventHandler(actions.UPnPRendererCPActions.OnButtonPrevClick);
            form.ButtonNext.Click -= new EventHandler(actions.UPnPRendererCPActions.OnButtonNextClick);
        }

    }
}
