using System.Windows.Forms;
using Pridevex.ZWave.UPnPBridge.Classes;
using Pridevex.ZWave.UPnPBridge.Interfaces;
using Pridevex.ZWave.UPnPBridge.Models;
using Pridevex.ZWave.UPnPBridge.UI;

namespace Pridevex.ZWave.UPnPBridge.Dispatchers
{
    /// <summary>
    /// Wires the main window's load, closing and menu entries to MainFormActions. Bind and Drop list
    /// the same handlers. The document model may still be null here, because the main form is set
    /// before Initialize.
    /// </summary>
    public class MainFormDispatcher : IViewDispatcher
    {
        public void Bind(IView view, ActionCollection actions, DocumentModel documentModel)
        {
            MainForm form = (MainForm)view;
            form.Load += actions.MainFormActions.OnFormLoad;
            form.FormClosing += actions.MainFormActions.OnFormClosing;
            foreach (ToolStripItem item in form.ViewToolStripMenuItem.DropDownItems)
            {
                item.Click += actions.MainFormActions.OnShowViewClick;
            }
            form.AboutToolStripMenuItem.Click += actions.MainFormActions.OnAboutClick;
        }

        public void Drop(IView view, ActionCollection actions, DocumentModel documentModel)
        {
            MainForm form = (MainForm)view;
            form.Load -= actions.MainFormActions.OnFormLoad;
            form.FormClosing -= actions.MainFormActions.OnFormClosing;
            foreach (ToolStripItem item in form.ViewToolStripMenuItem.DropDownItems)
            {
                item.Click -= actions.MainFormActions.OnShowViewClick;
            }
            form.AboutToolStripMenuItem.Click -= actions.MainFormActions.OnAboutClick;
        }
    }
}
