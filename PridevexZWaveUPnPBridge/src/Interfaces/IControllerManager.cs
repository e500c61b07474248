using System;
using Pridevex.Framework.Application;
using Pridevex.ZWave.UPnPBridge.Classes;
using Pridevex.ZWave.UPnPBridge.Models;

namespace Pridevex.ZWave.UPnPBridge.Interfaces
{
    /// <summary>
    /// The application's controller: the model, the actions and the windows.
    /// </summary>
    public interface IControllerManager
    {
        void Initialize(ApplicationMode applicationMode);
        DocumentModel DocumentModel { get; }
        ActionCollection Actions { get; }
        void ShowView(Type type, bool show);
    }
}
