/*
 * Hooks the scanner window's load, closing and Scan button click to one UPnPDeviceScannerActions
 * object. Drop takes off exactly the three handlers Bind put on, so a scan can no longer be
 * started from a dropped view.
 */
using Pridevex.ZWave.UPnPBridge.Classes;
using Pridevex.ZWave.UPnPBridge.Interfaces;
using Pridevex.ZWave.UPnPBridge.Models;
using Pridevex.ZWave.UPnPBridge.UI;

namespace Pridevex.ZWave.UPnPBridge.Dispatchers
{
    /// <summary>
    /// Binds and unbinds the UPnP device scanner form's load, closing and scan events.
    /// </summary>
    public class UPnPDeviceScannerDispatcher : IViewDispatcher
    {
        public void Bind(IView view, ActionCollection actions, DocumentModel documentModel)
        {
            // A direct cast, so any view that is not a UPnPDeviceScannerForm throws
            // InvalidCastException; the document model goes unused.
            UPnPDeviceScannerForm form = (UPnPDeviceScannerForm)view;
            form.Load += actions.UPnPDeviceScannerActions.OnFormLoad;
            form.FormClosing += actions.UPnPDeviceScannerActions.OnFormClosing;
            form.ButtonScan.Click += actions.UPnPDeviceScannerActions.OnButtonScanClick;
        }

        public void Drop(IView view, ActionCollection actions, DocumentModel documentModel)
        {
            UPnPDeviceScannerForm form = (UPnPDeviceScannerForm)view;
            form.Load -= actions.UPnPDeviceScannerActions.OnFormLoad;
            form.FormClosing -= actions.UPnPDeviceScannerActions.OnFormClosing;
            form.ButtonScan.Click -= actions.UPnPDeviceScannerActions.OnButtonScanClick;
        }
    }
}
