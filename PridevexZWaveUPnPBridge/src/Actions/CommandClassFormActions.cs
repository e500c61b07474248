/*
 * Lets the user pick a command class and a command from the loaded Z-Wave definitions, edit that
 * command's parameters, and send the resulting bytes to the selected node. Load binds the node
 * list and the command class combo, then calls OnCommandClassChanged, which calls
 * OnCommandChanged, so the command list and the parameter grid always match the current selection.
 * Send flattens the grid's values into a payload in frame order and passes it, with the class and
 * command, to SendCommand through DoAction. The send mode is copied between the numeric control
 * and CommandClassViewActions, but only while a custom loader exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Pridevex.Framework.UI.Controls;
using Pridevex.ZWave.Application;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.UPnPBridge.Classes;
using Pridevex.ZWave.UPnPBridge.Controllers;
using Pridevex.ZWave.UPnPBridge.UI;
using Pridevex.ZWave.ZWaveHAL;
using Pridevex.ZWave.ZWaveHAL.Actions;

namespace Pridevex.ZWave.UPnPBridge.Actions
{
    /// <summary>
    /// Handlers of the command classes window. The command classes and commands come from the
    /// XmlDataManager's definitions; the parameters of the chosen command are edited in the
    /// property grid (a ParameterWrapperCollection) and Send runs CommandClassViewActions.SendCommand
    /// through ControllerManager.DoAction to the selected node.
    /// </summary>
    public class CommandClassFormActions
    {
        private ControllerManager mControllerManager;

        public CommandClassFormActions(ControllerManager controllerManager)
        {
            mControllerManager = controllerManager;
        }

        private CommandClassViewActions CommandClassViewActions
        {
            // Reading this throws when CustomLoader is null, so every caller in this class tests
            // CustomLoader first.
            get { return mControllerManager.CustomLoader.CommandClassViewActions; }
        }

        public void OnFormLoad(object sender, EventArgs e)
        {
            CommandClassForm form = (CommandClassForm)sender;
            if (form.vcNodesListView.DataSource != null)
            {
                // Load comes again when the window is moved to a floating pane; it is filled once.
                return;
            }
            form.vcNodesListView.ItemColumns.Add(new ItemColumn("Node", new string[] { "Id" },
                delegate(List<object> dataObjects) { return ((byte)dataObjects[0]).ToString("000"); }, null, 60));
            form.vcNodesListView.DataSource = mControllerManager.DocumentModel.Devices;
            form.vcCommandClassComboBox.DisplayMember = "Name";
            form.vcCommandClassComboBox.DataSource = mControllerManager.XmlDataManager.ZWaveDefinition.CommandClasses;
            // The && matters: with no loader, CommandClassViewActions is never read, and the send
            // mode label and control stay hidden.
            bool hasSendMode = mControllerManager.CustomLoader != null && CommandClassViewActions.HasSendModeControls();
            form.vcSendModeLabel.Visible = hasSendMode;
            form.vcSendModeNumericUpDown.Visible = hasSendMode;
            if (hasSendMode)
            {
                form.vcSendModeNumericUpDown.Value = CommandClassViewActions.SendMode;
            }
            // Fills the command combo and the parameter grid for whatever class the combo now
            // selects, so the window opens with a complete selection.
            OnCommandClassChanged(form.vcCommandClassComboBox, e);
        }

        /// <summary>
        /// Closing by the user only hides the window: ControllerManager keeps one command classes window.
        /// </summary>
        public void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                ((DockableView)sender).Hide();
            }
        }

        /// <summary>
        /// Lists the commands of the chosen command class.
        /// </summary>
        public void OnCommandClassChanged(object sender, EventArgs e)
        {
            CommandClassForm form = mControllerManager.CommandClassForm;
            CommandClass commandClass = form.vcCommandClassComboBox.SelectedItem as CommandClass;
            form.vcCommandComboBox.DisplayMember = "Name";
            // With no class selected, the command list is emptied; OnCommandChanged then finds no
            // command and clears the grid.
            form.vcCommandComboBox.DataSource = commandClass == null ? null : commandClass.Commands;
            OnCommandChanged(form.vcCommandComboBox, e);
        }

        /// <summary>
        /// Puts the parameters of the chosen command, with their default values, into the grid.
        /// </summary>
        public void OnCommandChanged(object sender, EventArgs e)
        {
            CommandClassForm form = mControllerManager.CommandClassForm;
            Command command = form.vcCommandComboBox.SelectedItem as Command;
            // Each definition parameter becomes a ParamValue with its default value; a null
            // command leaves the grid empty, so Send builds an empty payload.
            form.vcParametersPropertyGrid.SelectedObject = command == null ? null :
                new ParameterWrapperCollection(command.Params.Select(ParamValue.CreateParamValue).ToList(), command.Name);
        }

        public void OnSendModeChanged(object sender, EventArgs e)
        {
            if (mControllerManager.CustomLoader != null)
            {
                // The control's decimal value is cast to int; the cast drops any fraction.
                CommandClassViewActions.SendMode = (int)mControllerManager.CommandClassForm.vcSendModeNumericUpDown.Value;
            }
        }

        /// <summary>
        /// The payload bytes of the parameter values in frame order; a variant group gives the
        /// bytes of each of its groups in turn.
        /// </summary>
        private static void AddPayload(IEnumerable<ParamValue> values, List<byte> payload)
        {
            foreach (ParamValue value in values)
            {
                // A parameter whose definition has Param1 is handled as a variant group: its own
                // bytes are skipped and only its nested values are added, recursively. For
                // example, two groups whose values give 01 and 02 03 add 01 02 03 to the payload.
                if (value.ParamDefinition.Param1 != null)
                {
                    // A group that has no values adds no bytes.
                    if (value.ParamValues != null)
                    {
                        foreach (ParamValue group in value.ParamValues)
                        {
                            AddPayload(group.ParamValues, payload);
                        }
                    }
                }
                else
                {
                    // A plain parameter appends its bytes as they stand, so the payload follows
                    // the order of the values list.
                    payload.AddRange(value.ByteValueList);
                }
            }
        }

        public void OnSendClick(object sender, EventArgs e)
        {
            CommandClassForm form = mControllerManager.CommandClassForm;
            IController controller = mControllerManager.DocumentModel.Controller;
            IDeviceInfo device = mControllerManager.DocumentModel.CurrentDevice;
            CommandClass commandClass = form.vcCommandClassComboBox.SelectedItem as CommandClass;
            Command command = form.vcCommandComboBox.SelectedItem as Command;
            // Without this check, the CommandClassViewActions property would throw further down.
            if (controller == null || mControllerManager.CustomLoader == null)
            {
                mControllerManager.LogManager.LogMessage("No controller is connected.");
                return;
            }
            if (device == null || command == null)
            {
                mControllerManager.ShowErrorMessage("Select a node and a command first.");
                return;
            }

            // The payload stays empty when the grid holds no ParameterWrapperCollection, and the
            // command is then sent without parameter bytes.
            List<byte> payload = new List<byte>();
            ParameterWrapperCollection parameters = form.vcParametersPropertyGrid.SelectedObject as ParameterWrapperCollection;
            if (parameters != null)
            {
                AddPayload(parameters.ToParamValueList(), payload);
            }
            // The argument array must match the delegate's parameter order. The true in the same
            // position where NodeFormActions.Run passes canCancel makes this send cancellable.
            mControllerManager.DoAction(new Action<CommandClass, Command, byte, IController, List<byte>>(CommandClassViewActions.SendCommand),
                new object[] { commandClass, command, device.Id, controller, payload }, "Sending " + command.Name + "...", true, (byte)CommandTypes.CmdZWaveSendData);
            // This line is logged only after DoAction returns. The payload is written in hex and
            // the node id as three digits, so node 5 appears as 005.
            mControllerManager.LogManager.LogMessage(string.Format("Send {0} {1} [{2}] to node {3:000} done", commandClass.Name, command.Name,
                Pridevex.Framework.Tools.GetHex(payload), device.Id));
        }
    }
}
