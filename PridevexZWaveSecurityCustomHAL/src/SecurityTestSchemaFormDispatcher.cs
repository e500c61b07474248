/*
 * Connects a SecurityTestSchemaForm's controls to the matching handlers on a
 * SecurityTestSchemaFormActions object, and disconnects them again. Bind subscribes the form's
 * Load event, the enable checkbox, ten delay up-down controls, nine invalid-value text boxes,
 * twenty-one radio buttons and the disable-all-timers checkbox. Drop removes the same
 * subscriptions in the same order. The class keeps no state, so the caller must pass Drop the same
 * form and actions pair it passed to Bind. All handling of these events happens in the actions
 * object, not here.
 */
using System;
using System.Windows.Forms;

namespace Pridevex.ZWave.SecurityCustomHAL
{
    /// <summary>
    /// No fields, so one instance can serve any number of form and actions pairs, since each call
    /// works only on the arguments it receives.
    /// </summary>
    public class SecurityTestSchemaFormDispatcher
    {
        /// <summary>
        /// Each += adds another delegate, so calling Bind twice on one pair makes every handler run
        /// twice per event until Drop has also been called twice.
        /// </summary>
        public void Bind(Pridevex.ZWave.SecurityCustomHAL.UI.SecurityTestSchemaForm form, SecurityTestSchemaFormActions actions)
        {
            // Load is raised once, before the form is first shown, so Bind must run before then
            // for OnFormLoad to be called at all.
            form.Load += new EventHandler(actions.OnFormLoad);
            // The enable checkbox handler is attached right after Load, so it is already in place
            // for any checked state set while the form loads.
            form.EnableCheckBox.CheckedChanged += new EventHandler(actions.OnEnableTestCheckedChanged);

            // Each of the ten delay controls feeds its own ValueChanged handler, and these events
            // fire for changes made from code, such as during OnFormLoad, as well as for edits by
            // the user.
            form.DelayKeyVerifyUpDown.ValueChanged += new EventHandler(actions.OnDelayKeyVerifyValueChanged);
            form.DelayNonceGetINUpDown.ValueChanged += new EventHandler(actions.OnDelayNonceGetINValueChanged);
            form.DelayNonceReportINUpDown.ValueChanged += new EventHandler(actions.OnDelayNonceReportINValueChanged);
            form.DelaySchemeReportUpDown.ValueChanged += new EventHandler(actions.OnDelaySchemeReportValueChanged);
            form.DelayNonceReportICUpDown.ValueChanged += new EventHandler(actions.OnDelayNonceReportICValueChanged);
            form.DelayKeySetUpDown.ValueChanged += new EventHandler(actions.OnDelayKeySetValueChanged);
            form.DelayNonceGetICUpDown.ValueChanged += new EventHandler(actions.OnDelayNonceGetICValueChanged);
            form.DelaySchemeGetUpDown.ValueChanged += new EventHandler(actions.OnDelaySchemeGetValueChanged);
            form.DelaySchemeInheritUpDown.ValueChanged += new EventHandler(actions.OnDelaySchemeInheritValueChanged);
            form.DelaySchemeReportASIUpDown.ValueChanged += new EventHandler(actions.OnDelaySchemeReportASIValueChanged);
            // TextChanged is raised on every change to the text, keystrokes included, so these
            // handlers receive partial input while the user is still typing.
            form.InvalidMACNKSTextBox.TextChanged += new EventHandler(actions.OnInvalidMACNKSTextChanged);
            form.InvalidNonceNKSTextBox.TextChanged += new EventHandler(actions.OnInvalidNonceNKSTextChanged);
            form.InvalidMACNKVTextBox.TextChanged += new EventHandler(actions.OnInvalidMACNKVTextChanged);
            form.InvalidNonceNKVTextBox.TextChanged += new EventHandler(actions.OnInvalidNonceNKVTextChanged);
            form.InvalidNKSTextBox.TextChanged += new EventHandler(actions.OnInvalidNKSTextChanged);
            form.InvalidNKVTextBox.TextChanged += new EventHandler(actions.OnInvalidNKVTextChanged);
            form.InvalidSchemeReportTextBox.TextChanged += new EventHandler(actions.OnInvalidSchemeReportChanged);
            form.InvalidSchemeGetTextBox.TextChanged += new EventHandler(actions.OnInvalidSchemeGetTextChanged);
            form.InvalidSchemeInheritTextBox.TextChanged += new EventHandler(actions.OnInvalidSchemeInheritTextChanged);
            
            // Each radio button has its own CheckedChanged handler. The event is raised when the
            // button turns off as well as when it turns on, so a handler sees both transitions and
            // can tell them apart only by reading the control's Checked value.
            form.DelayKeyVerifyRadioButton.CheckedChanged += new EventHandler(actions.OnDelayKeyVerifyCheckedChanged);
            form.DelayNonceGetINRadioButton.CheckedChanged += new EventHandler(actions.OnDelayNonceGetINCheckedChanged);
            form.DelaySchemeReportRadioButton.CheckedChanged += new EventHandler(actions.OnDelaySchemeReportCheckedChanged);
            form.DelayNonceReportINRadioButton.CheckedChanged += new EventHandler(actions.OnDelayNonceReportINCheckedChanged);
            form.InvalidMACNKVRadioButton.CheckedChanged += new EventHandler(actions.OnInvalidMACNKVCheckedChanged);
            form.InvalidNonceNKVRadioButton.CheckedChanged += new EventHandler(actions.OnInvalidNonceNKVCheckedChanged);
            form.DelayNonceReportICRadioButton.CheckedChanged += new EventHandler(actions.OnDelayNonceReportICCheckedChanged);
            form.DelayKeySetRadioButton.CheckedChanged += new EventHandler(actions.OnDelayKeySetCheckedChanged);
            form.DelaySchemeGetRadioButton.CheckedChanged += new EventHandler(actions.OnDelaySchemeGetCheckedChanged);
            form.DelayNonceGetICRadioButton.CheckedChanged += new EventHandler(actions.OnDelayNonceGetICCheckedChanged);
            form.InvalidMACNKSRadioButton.CheckedChanged += new EventHandler(actions.OnInvalidMACNKSCheckedChanged);
            form.InvalidNonceNKSRadioButton.CheckedChanged += new EventHandler(actions.OnInvalidNonceNKSCheckedChanged);
            form.IncludedNodeRadioButton.CheckedChanged += new EventHandler(actions.OnIncludedNodeCheckedChanged);
            form.IncludingControllerRadioButton.CheckedChanged += new EventHandler(actions.OnIncludingControllerCheckedChanged);
            form.InvalidNKSRadioButton.CheckedChanged += new EventHandler(actions.OnInvalidNKSCheckedChanged);
            form.InvalidNKVRadioButton.CheckedChanged += new EventHandler(actions.OnInvalidNKVCheckedChanged);
            form.DelaySchemeInheritRadioButton.CheckedChanged += new EventHandler(actions.OnDelaySchemeInheritCheckedChanged);
            form.InvalidSchemeReportRadioButton.CheckedChanged += new EventHandler(actions.OnInvalidSchemeReportCheckedChanged);
            form.DelaySchemeReportASIRadioButton.CheckedChanged += new EventHandler(actions.OnDelaySchemeReportASICheckedChanged);
            form.InvalidSchemeGetRadioButton.CheckedChanged += new EventHandler(actions.OnInvalidSchemeGetCheckedChanged);
            form.InvalidSchemeInheritRadioButton.CheckedChanged += new EventHandler(actions.OnInvalidSchemeInheritCheckedChanged);

            // The order of these += lines sets only when each handler is attached, not when it
            // runs, since each event calls just its own handlers.
            form.DisableAllTimersCheckBox.CheckedChanged += new EventHandler(actions.OnDisableAllTimersCheckedChanged);
        }

        /// <summary>
        /// Drop mirrors Bind line by line. A control added to Bind needs its removal added here
        /// too, or the form keeps calling into the actions object after Drop.
        /// </summary>
        public void Drop(Pridevex.ZWave.SecurityCustomHAL.UI.SecurityTestSchemaForm form, SecurityTestSchemaFormActions actions)
        {
            // Removing a newly built delegate works because delegates for the same method on the
            // same target compare equal. Removing one that was never added does nothing and throws
            // no error, so calling Drop without an earlier Bind changes nothing.
            form.Load -= new EventHandler(actions.OnFormLoad);
            form.EnableCheckBox.CheckedChanged -= new EventHandler(actions.OnEnableTestCheckedChanged);

            // While subscribed, the form's controls keep the actions object reachable, so these
            // removals let the form and its actions be collected separately.
            form.DelayKeyVerifyUpDown.ValueChanged -= new EventHandler(actions.OnDelayKeyVerifyValueChanged);
            form.DelayNonceGetINUpDown.ValueChanged -= new EventHandler(actions.OnDelayNonceGetINValueChanged);
            form.DelayNonceReportINUpDown.ValueChanged -= new EventHandler(actions.OnDelayNonceReportINValueChanged);
            form.DelaySchemeReportUpDown.ValueChanged -= new EventHandler(actions.OnDelaySchemeReportValueChanged);
            form.DelayNonceReportICUpDown.ValueChanged -= new EventHandler(actions.OnDelayNonceReportICValueChanged);
            form.DelayKeySetUpDown.ValueChanged -= new EventHandler(actions.OnDelayKeySetValueChanged);
            form.DelayNonceGetICUpDown.ValueChanged -= new EventHandler(actions.OnDelayNonceGetICValueChanged);
            form.DelaySchemeGetUpDown.ValueChanged -= new EventHandler(actions.OnDelaySchemeGetValueChanged);
            form.DelaySchemeInheritUpDown.ValueChanged -= new EventHandler(actions.OnDelaySchemeInheritValueChanged);
            form.DelaySchemeReportASIUpDown.ValueChanged -= new EventHandler(actions.OnDelaySchemeReportASIValueChanged);
            // After these removals, typing in the text boxes no longer reaches the actions object.
            form.InvalidMACNKSTextBox.TextChanged -= new EventHandler(actions.OnInvalidMACNKSTextChanged);
            form.InvalidNonceNKSTextBox.TextChanged -= new EventHandler(actions.OnInvalidNonceNKSTextChanged);
            form.InvalidMACNKVTextBox.TextChanged -= new EventHandler(actions.OnInvalidMACNKVTextChanged);
            form.InvalidNonceNKVTextBox.TextChanged -= new EventHandler(actions.OnInvalidNonceNKVTextChanged);
            form.InvalidNKSTextBox.TextChanged -= new EventHandler(actions.OnInvalidNKSTextChanged);
            form.InvalidNKVTextBox.TextChanged -= new EventHandler(actions.OnInvalidNKVTextChanged);
            form.InvalidSchemeReportTextBox.TextChanged -= new EventHandler(actions.OnInvalidSchemeReportChanged);
            form.InvalidSchemeGetTextBox.TextChanged -= new EventHandler(actions.OnInvalidSchemeGetTextChanged);
            form.InvalidSchemeInheritTextBox.TextChanged -= new EventHandler(actions.OnInvalidSchemeInheritTextChanged);

            // Radio button removals follow the same order as in Bind so the two lists can be
            // compared line by line; the order itself has no effect on the result.
            form.DelayKeyVerifyRadioButton.CheckedChanged -= new EventHandler(actions.OnDelayKeyVerifyCheckedChanged);
            form.DelayNonceGetINRadioButton.CheckedChanged -= new EventHandler(actions.OnDelayNonceGetINCheckedChanged);
            form.DelaySchemeReportRadioButton.CheckedChanged -= new EventHandler(actions.OnDelaySchemeReportCheckedChanged);
            form.DelayNonceReportINRadioButton.CheckedChanged -= new EventHandler(actions.OnDelayNonceReportINCheckedChanged);
            form.InvalidMACNKVRadioButton.CheckedChanged -= new EventHandler(actions.OnInvalidMACNKVCheckedChanged);
            form.InvalidNonceNKVRadioButton.CheckedChanged -= new EventHandler(actions.OnInvalidNonceNKVCheckedChanged);
            form.DelayNonceReportICRadioButton.CheckedChanged -= new EventHandler(actions.OnDelayNonceReportICCheckedChanged);
            form.DelayKeySetRadioButton.CheckedChanged -= new EventHandler(actions.OnDelayKeySetCheckedChanged);
            form.DelaySchemeGetRadioButton.CheckedChanged -= new EventHandler(actions.OnDelaySchemeGetCheckedChanged);
            form.DelayNonceGetICRadioButton.CheckedChanged -= new EventHandler(actions.OnDelayNonceGetICCheckedChanged);
            form.InvalidMACNKSRadioButton.CheckedChanged -= new EventHandler(actions.OnInvalidMACNKSCheckedChanged);
            form.InvalidNonceNKSRadioButton.CheckedChanged -= new EventHandler(actions.OnInvalidNonceNKSCheckedChanged);
            form.IncludedNodeRadioButton.CheckedChanged -= new EventHandler(actions.OnIncludedNodeCheckedChanged);
            form.IncludingControllerRadioButton.CheckedChanged -= new EventHandler(actions.OnIncludingControllerCheckedChanged);
            form.InvalidNKSRadioButton.CheckedChanged -= new EventHandler(actions.OnInvalidNKSCheckedChanged);
            form.InvalidNKVRadioButton.CheckedChanged -= new EventHandler(actions.OnInvalidNKVCheckedChanged);
            form.DelaySchemeInheritRadioButton.CheckedChanged -= new EventHandler(actions.OnDelaySchemeInheritCheckedChanged);
            form.InvalidSchemeReportRadioButton.CheckedChanged -= new EventHandler(actions.OnInvalidSchemeReportCheckedChanged);
            form.DelaySchemeReportASIRadioButton.CheckedChanged -= new EventHandler(actions.OnDelaySchemeReportASICheckedChanged);
            form.InvalidSchemeGetRadioButton.CheckedChanged -= new EventHandler(actions.OnInvalidSchemeGetCheckedChanged);
            form.InvalidSchemeInheritRadioButton.CheckedChanged -= new EventHandler(actions.OnInvalidSchemeInheritCheckedChanged);

            // Removed last, matching its place in Bind. After this line, none of the form's
            // controls refers to the actions object through the subscriptions made by this class.
            form.DisableAllTimersCheckBox.CheckedChanged -= new EventHandler(actions.OnDisableAllTimersCheckedChanged);
        }
    }
}
