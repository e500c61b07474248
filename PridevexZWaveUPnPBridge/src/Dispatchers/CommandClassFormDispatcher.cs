/*
 * Connects the command classes window to CommandClassFormActions and disconnects it again. Bind
 * hooks the form's load and closing, the command class and command combo box selections, the send
 * mode value and the send button. Drop removes the same six handlers.
 */
using Pridevex.ZWave.UPnPBridge.Classes;
using Pridevex.ZWave.UPnPBridge.Interfaces;
using Pridevex.ZWave.UPnPBridge.Models;
using Pridevex.ZWave.UPnPBridge.UI;

namespace Pridevex.ZWave.UPnPBridge.Dispatchers
{
    /// <summary>
    /// Wires the command classes window's controls to the handlers in CommandClassFormActions;
    /// Drop removes the same handlers.
    /// </summary>
    public class CommandClassFormDispatcher : IViewDispatcher
    {
        public void Bind(IView view, ActionCollection actions, DocumentModel documentModel)
        {
            CommandClassForm form = (CommandClassForm)view;

            // All handlers here are on the form and its own controls; none is attached to the
            // document model.
            form.Load += actions.CommandClassFormActions.OnFormLoad;
            form.FormClosing += actions.CommandClassFormActions.OnFormClosing;
            form.vcCommandClassComboBox.SelectedIndexChanged += actions.CommandClassFormActions.OnCommandClassChanged;
            form.vcCommandComboBox.SelectedIndexChanged += actions.CommandClassFormActions.OnCommandChanged;
            form.vcSendModeNumericUpDown.ValueChanged += actions.CommandClassFormActions.OnSendModeChanged;
            form.vcSendButton.Click += actions.CommandClassFormActions.OnSendClick;
        }

        public void Drop(IView view, ActionCollection actions, DocumentModel documentModel)
        {
            CommandClassForm form = (CommandClassForm)view;

            // Removal works only because actions.CommandClassFormActions returns the same object
            // Bind used, so each delegate equals the one added.
            form.Load -= actions.CommandClassFormActions.OnFormLoad;
            form.FormClosing -= actions.CommandClassFormActions.OnFormClosing;
            form.vcCommandClassComboBox.SelectedIndexChanged -= actions.CommandClassFormActions.OnCommandClassChanged;
            form.vcCommandComboBox.SelectedIndexChanged -= actions.CommandClassFormActions.OnCommandChanged;
            form.vcSendModeNumericUpDown.ValueChanged -= actions.CommandClassFormActions.OnSendModeChanged;
            form.vcSendButton.Click -= actions.CommandClassFormActions.OnSendClick;
        }
    }
}
