using Pridevex.ZWave.UPnPBridge.Interfaces;
using WeifenLuo.WinFormsUI.Docking;

namespace Pridevex.ZWave.UPnPBridge.Classes
{
    /// <summary>
    /// A tool window that docks into the main form's dock panel. Its persist string is its type
    /// name, which the layout restore maps back to the window.
    /// </summary>
    public class DockableView : DockContent, IView
    {
    }
}
