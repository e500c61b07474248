/*
 * Binds a security test settings form to the application's Settings.Default values in both
 * directions. OnFormLoad copies the stored flags, delays, byte arrays and integers into the form's
 * controls. The other handlers each copy one control's new value back into its matching setting
 * whenever that control changes. Byte arrays travel as hex text through Framework.Tools, and
 * integers as decimal text. Only the disable-all-timers flag is also pushed to a live object, the
 * SecurityManager given at construction.
 */
using System;
using System.Windows.Forms;

using Pridevex.ZWave.SecurityCustomHAL.UI;
using Pridevex.ZWave.SecurityCustomHAL.Properties;

using Framework = Pridevex.Framework;

namespace Pridevex.ZWave.SecurityCustomHAL
{
    /// <summary>
    /// Keeps no control references of its own. Every handler finds its control through the sender
    /// argument, and the SecurityManager is the only state it holds.
    /// </summary>
    public class SecurityTestSchemaFormActions
    {
        /// <summary>
        /// The disable-all-timers handler is the only user of this field.
        /// </summary>
        private SecurityManager mSecurityManager;

        /// <summary>
        /// Stores the manager as given. OnDisableAllTimersCheckedChanged is the one method that
        /// dereferences it, so it must be non-null by the time that check box changes.
        /// </summary>
        public SecurityTestSchemaFormActions(SecurityManager securityManager)
        {
            mSecurityManager = securityManager;
        }


        /// <summary>
        /// Expects sender to be the form itself and fills its controls in a fixed order: the enable
        /// box, the delay spinners, the value text boxes, the radio buttons, and last the timers
        /// box.
        /// </summary>
        public void OnFormLoad(object sender, EventArgs e)
        {
            // This is a direct cast, so a sender of any other type throws InvalidCastException
            // here, before any control is touched.
            SecurityTestSchemaForm form = (SecurityTestSchemaForm)sender;

            form.EnableCheckBox.Checked = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.SecurityTestEnabled;

            // Each delay is an int setting assigned to a NumericUpDown. A stored value outside
            // that control's Minimum to Maximum range makes the assignment throw, so the control
            // ranges and the stored delays must agree.
            form.DelayKeyVerifyUpDown.Value = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelayKeyVerifyValue;
            form.DelayNonceGetINUpDown.Value = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelayNonceGetINValue;
            form.DelayNonceReportINUpDown.Value = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelayNonceReportINValue;
            form.DelaySchemeReportUpDown.Value = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelaySchemeReportValue;
            form.DelayNonceReportICUpDown.Value = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelayNonceReportICValue;
            form.DelayKeySetUpDown.Value = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelayKeySetValue;
            form.DelayNonceGetICUpDown.Value = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelayNonceGetICValue;
            form.DelaySchemeGetUpDown.Value = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelaySchemeGetValue;
            form.DelaySchemeInheritUpDown.Value = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelaySchemeInheritValue;
            form.DelaySchemeReportASIUpDown.Value = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelaySchemeReportASIValue;

            // Byte-array settings are shown as hex text. The matching TextChanged handlers remove
            // spaces before parsing, so spaces between byte pairs are accepted on the way back.
            form.InvalidMACNKSTextBox.Text = Framework.Tools.ToHexString(Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidMACNKSValue);
            form.InvalidNonceNKSTextBox.Text = Framework.Tools.ToHexString(Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidNonceNKSValue);
            form.InvalidMACNKVTextBox.Text = Framework.Tools.ToHexString(Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidMACNKVValue);
            form.InvalidNonceNKVTextBox.Text = Framework.Tools.ToHexString(Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidNonceNKVValue);
            form.InvalidNKSTextBox.Text = Framework.Tools.ToHexString(Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidNKSValue);
            form.InvalidNKVTextBox.Text = Framework.Tools.ToHexString(Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidNKVValue);
            // These three settings are integers shown in decimal. Their handlers parse them with
            // Int32.TryParse and store 0 for text that does not parse.
            form.InvalidSchemeReportTextBox.Text = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidSchemeReportValue.ToString();
            form.InvalidSchemeGetTextBox.Text = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidSchemeGetValue.ToString();
            form.InvalidSchemeInheritTextBox.Text = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidSchemeInheritValue.ToString();

            // Each radio button mirrors one boolean setting. With the default AutoCheck, setting a
            // later button to true unchecks any earlier one in the same container, so the order of
            // these lines decides which one stays checked.
            form.DelayKeyVerifyRadioButton.Checked = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelayKeyVerify;
            form.DelayNonceGetINRadioButton.Checked = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelayNonceGetIN;
            form.DelaySchemeReportRadioButton.Checked = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelaySchemeReport;
            form.DelayNonceReportINRadioButton.Checked = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelayNonceReportIN;
            form.InvalidMACNKVRadioButton.Checked = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidMACNKV;
            form.InvalidNonceNKVRadioButton.Checked = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidNonceNKV;
            form.DelayNonceReportICRadioButton.Checked = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelayNonceReportIC;
            form.DelayKeySetRadioButton.Checked = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelayKeySet;
            form.DelaySchemeGetRadioButton.Checked = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelaySchemeGet;
            form.DelayNonceGetICRadioButton.Checked = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelayNonceGetIC;
            form.InvalidMACNKSRadioButton.Checked = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidMACNKS;
            form.InvalidNonceNKSRadioButton.Checked = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidNonceNKS;
            form.IncludedNodeRadioButton.Checked = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.IncludedNode;
            form.IncludingControllerRadioButton.Checked = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.IncludingController;
            form.InvalidNKSRadioButton.Checked = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidNKS;
            form.InvalidNKVRadioButton.Checked = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidNKV;
            form.DelaySchemeInheritRadioButton.Checked = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelaySchemeInherit;
            form.InvalidSchemeReportRadioButton.Checked = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidSchemeReport;
            form.DelaySchemeReportASIRadioButton.Checked = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelaySchemeReportASI;
            form.InvalidSchemeGetRadioButton.Checked = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidSchemeGet;
            form.InvalidSchemeInheritRadioButton.Checked = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidSchemeInherit;

            // Only the check box is set here. The manager's DisableAllTimers flag is updated by
            // OnDisableAllTimersCheckedChanged, not by this load.
            form.DisableAllTimersCheckBox.Checked = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.SecurityDisableAllTimers;
        }

        /// <summary>
        /// Stores the enable flag straight from the sender's Checked state, so sender must be a
        /// CheckBox.
        /// </summary>
        public void OnEnableTestCheckedChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.SecurityTestEnabled = (sender as CheckBox).Checked;
        }

        /// <summary>
        /// Writes the setting first, then copies the setting rather than the box into the manager,
        /// so both hold the same value after the call.
        /// </summary>
        public void OnDisableAllTimersCheckedChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.SecurityDisableAllTimers = (sender as CheckBox).Checked;
            mSecurityManager.DisableAllTimers = Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.SecurityDisableAllTimers;
        }

        /// <summary>
        /// Like each Value handler below, this reads the spinner's decimal Value and casts it to
        /// int, which drops any fraction toward zero; for example, 2.7 becomes 2. With zero
        /// DecimalPlaces the value is already whole.
        /// </summary>
        public void OnDelayKeyVerifyValueChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelayKeyVerifyValue = (int)(sender as NumericUpDown).Value;
        }

        /// <summary>
        /// Each delay handler writes only its own setting, the same one OnFormLoad reads into this
        /// control.
        /// </summary>
        public void OnDelayNonceGetINValueChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelayNonceGetINValue = (int)(sender as NumericUpDown).Value;
        }

        public void OnDelayNonceReportINValueChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelayNonceReportINValue = (int)(sender as NumericUpDown).Value;
        }

        public void OnDelaySchemeReportValueChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelaySchemeReportValue = (int)(sender as NumericUpDown).Value;
        }

        public void OnDelayNonceReportICValueChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelayNonceReportICValue = (int)(sender as NumericUpDown).Value;
        }

        public void OnDelayKeySetValueChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelayKeySetValue = (int)(sender as NumericUpDown).Value;
        }

        public void OnDelayNonceGetICValueChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelayNonceGetICValue = (int)(sender as NumericUpDown).Value;
        }

        public void OnDelaySchemeGetValueChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelaySchemeGetValue = (int)(sender as NumericUpDown).Value;
        }

        public void OnDelaySchemeInheritValueChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelaySchemeInheritValue = (int)(sender as NumericUpDown).Value;
        }

        /// <summary>
        /// The ASI delay has its own setting, separate from DelaySchemeReportValue, even though
        /// both spinners concern the scheme report.
        /// </summary>
        public void OnDelaySchemeReportASIValueChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelaySchemeReportASIValue = (int)(sender as NumericUpDown).Value;
        }

        /// <summary>
        /// Spaces are removed, and the text is converted only when an even number of characters
        /// remains, so a half-typed byte leaves the previous stored bytes in place. For example,
        /// "0A 1" becomes "0A1" (length 3) and is skipped, while "0A 1B" becomes "0A1B" and is
        /// stored.
        /// </summary>
        public void OnInvalidMACNKSTextChanged(object sender, EventArgs e)
        {
            if ((sender as TextBox).Text.Replace(" ", "").Length % 2 == 0)
            {
                // The same space-stripped string that passed the length check is converted.
                // Characters other than spaces reach FromHexString as typed, and an empty or
                // all-space box also passes the check and is handed over.
                Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidMACNKSValue =
                    Framework.Tools.FromHexString((sender as TextBox).Text.Replace(" ", ""));
            }
        }

        /// <summary>
        /// Uses the same even-length hex rule as OnInvalidMACNKSTextChanged, writing
        /// InvalidNonceNKSValue.
        /// </summary>
        public void OnInvalidNonceNKSTextChanged(object sender, EventArgs e)
        {
            if ((sender as TextBox).Text.Replace(" ", "").Length % 2 == 0)
            {
                Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidNonceNKSValue =
                    Framework.Tools.FromHexString((sender as TextBox).Text.Replace(" ", ""));
            }
        }

        /// <summary>
        /// Uses the same even-length hex rule, writing InvalidMACNKVValue.
        /// </summary>
        public void OnInvalidMACNKVTextChanged(object sender, EventArgs e)
        {
            if ((sender as TextBox).Text.Replace(" ", "").Length % 2 == 0)
            {
                Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidMACNKVValue =
                    Framework.Tools.FromHexString((sender as TextBox).Text.Replace(" ", ""));
            }
        }

        /// <summary>
        /// Uses the same even-length hex rule, writing InvalidNonceNKVValue.
        /// </summary>
        public void OnInvalidNonceNKVTextChanged(object sender, EventArgs e)
        {
            if ((sender as TextBox).Text.Replace(" ", "").Length % 2 == 0)
            {
                Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidNonceNKVValue =
                    Framework.Tools.FromHexString((sender as TextBox).Text.Replace(" ", ""));
            }
        }

        /// <summary>
        /// Uses the same even-length hex rule, writing InvalidNKSValue.
        /// </summary>
        public void OnInvalidNKSTextChanged(object sender, EventArgs e)
        {
            if ((sender as TextBox).Text.Replace(" ", "").Length % 2 == 0)
            {
                Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidNKSValue =
                    Framework.Tools.FromHexString((sender as TextBox).Text.Replace(" ", ""));
            }
        }

        /// <summary>
        /// Uses the same even-length hex rule, writing InvalidNKVValue.
        /// </summary>
        public void OnInvalidNKVTextChanged(object sender, EventArgs e)
        {
            if ((sender as TextBox).Text.Replace(" ", "").Length % 2 == 0)
            {
                Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidNKVValue =
                    Framework.Tools.FromHexString((sender as TextBox).Text.Replace(" ", ""));
            }
        }

        /// <summary>
        /// Unlike the hex handlers, unparseable text does not keep the old value; it stores 0. For
        /// example, "12" stores 12, and "" or "1x" stores 0. TryParse's default integer style
        /// allows surrounding whitespace and a sign, so " -3 " stores -3.
        /// </summary>
        public void OnInvalidSchemeReportChanged(object sender, EventArgs e)
        {
            // TryParse sets temp to 0 when it fails, so both branches end with the setting equal
            // to temp.
            Int32 temp = 0;
            if (Int32.TryParse((sender as TextBox).Text, out temp))
            {
                Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidSchemeReportValue = temp;
            }
            else
                Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidSchemeReportValue = 0;
        }

        /// <summary>
        /// Uses the same parse-or-0 rule, writing InvalidSchemeGetValue.
        /// </summary>
        public void OnInvalidSchemeGetTextChanged(object sender, EventArgs e)
        {
            Int32 temp = 0;
            if (Int32.TryParse((sender as TextBox).Text, out temp))
            {
                Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidSchemeGetValue = temp;
            }
            else
                Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidSchemeGetValue = 0;
        }

        /// <summary>
        /// Uses the same parse-or-0 rule, writing InvalidSchemeInheritValue.
        /// </summary>
        public void OnInvalidSchemeInheritTextChanged(object sender, EventArgs e)
        {
            Int32 temp = 0;
            if (Int32.TryParse((sender as TextBox).Text, out temp))
            {
                Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidSchemeInheritValue = temp;
            }
            else
                Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidSchemeInheritValue = 0;
        }

        /// <summary>
        /// CheckedChanged fires on both check and uncheck, so this handler and every radio handler
        /// below write false as well as true, keeping each flag equal to its button's state.
        /// </summary>
        public void OnDelayKeyVerifyCheckedChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelayKeyVerify = (sender as RadioButton).Checked;
        }

        public void OnDelayNonceGetINCheckedChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelayNonceGetIN = (sender as RadioButton).Checked;
        }

        public void OnDelaySchemeReportCheckedChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelaySchemeReport = (sender as RadioButton).Checked;
        }

        public void OnDelayNonceReportINCheckedChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelayNonceReportIN = (sender as RadioButton).Checked;
        }

        public void OnInvalidMACNKVCheckedChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidMACNKV = (sender as RadioButton).Checked;
        }

        public void OnInvalidNonceNKVCheckedChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidNonceNKV = (sender as RadioButton).Checked;
        }

        /// <summary>
        /// Each radio handler assumes sender is a RadioButton and touches only its own flag.
        /// </summary>
        public void OnDelayNonceReportICCheckedChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelayNonceReportIC = (sender as RadioButton).Checked;
        }

        public void OnDelayKeySetCheckedChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelayKeySet = (sender as RadioButton).Checked;
        }

        public void OnDelaySchemeGetCheckedChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelaySchemeGet = (sender as RadioButton).Checked;
        }

        public void OnDelayNonceGetICCheckedChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelayNonceGetIC = (sender as RadioButton).Checked;
        }

        public void OnInvalidMACNKSCheckedChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidMACNKS = (sender as RadioButton).Checked;
        }

        public void OnInvalidNonceNKSCheckedChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidNonceNKS = (sender as RadioButton).Checked;
        }

        /// <summary>
        /// IncludedNode and IncludingController are separate settings. Each handler writes only its
        /// own flag, so any exclusivity between them comes from the buttons, not from this code.
        /// </summary>
        public void OnIncludedNodeCheckedChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.IncludedNode = (sender as RadioButton).Checked;
        }

        public void OnIncludingControllerCheckedChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.IncludingController = (sender as RadioButton).Checked;
        }

        public void OnInvalidNKSCheckedChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidNKS = (sender as RadioButton).Checked;
        }

        public void OnInvalidNKVCheckedChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidNKV = (sender as RadioButton).Checked;
        }

        public void OnDelaySchemeInheritCheckedChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelaySchemeInherit = (sender as RadioButton).Checked;
        }

        /// <summary>
        /// Writes only the InvalidSchemeReport flag. The integer entered for it is stored
        /// separately by OnInvalidSchemeReportChanged.
        /// </summary>
        public void OnInvalidSchemeReportCheckedChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidSchemeReport = (sender as RadioButton).Checked;
        }

        public void OnDelaySchemeReportASICheckedChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.DelaySchemeReportASI = (sender as RadioButton).Checked;
        }

        public void OnInvalidSchemeGetCheckedChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidSchemeGet = (sender as RadioButton).Checked;
        }

        /// <summary>
        /// This class writes to Settings.Default but never calls Save on it.
        /// </summary>
        public void OnInvalidSchemeInheritCheckedChanged(object sender, EventArgs e)
        {
            Pridevex.ZWave.SecurityCustomHAL.Properties.Settings.Default.InvalidSchemeInherit = (sender as RadioButton).Checked;
        }
    }
}
