namespace Pridevex.ZWave.UPnPBridge.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string UserLayout {
            get {
                return ((string)(this["UserLayout"]));
            }
            set {
                this["UserLayout"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<!--DockPanel configuration file. Au" +
            "thor: Jordan Sample, all rights reserved.-->\r\n<!--!!! AUTOMATICALLY GENERATED FILE. DO" +
            " NOT MODIFY !!!-->\r\n<DockPanel FormatVersion=\"1.0\" DockLeftPortion=\"0.23680960201" +
            "7675\" DockRightPortion=\"0.25\" DockTopPortion=\"0.517778078973524\" DockBottomPortio" +
            "n=\"0.282804162656753\" ActiveDocumentPane=\"4\" ActivePane=\"9\">\r\n  <Contents Count=" +
            "\"8\">\r\n    <Content ID=\"0\" PersistString=\"Pridevex.ZWave.UPnPBridge.UI.ControllerFor" +
            "m\" AutoHidePortion=\"0.25\" IsHidden=\"False\" IsFloat=\"False\" />\r\n    <Content ID=\"1\"" +
            " PersistString=\"Pridevex.ZWave.UPnPBridge.UI.LogForm\" AutoHidePortion=\"0.25\" IsHidden=" +
            "\"False\" IsFloat=\"False\" />\r\n    <Content ID=\"2\" PersistString=\"Pridevex.ZWave.UPnPBr" +
            "idge.UI.UPnPRendererCPForm\" AutoHidePortion=\"0.25\" IsHidden=\"False\" IsFloat=\"False" +
            "\" />\r\n    <Content ID=\"3\" PersistString=\"Pridevex.ZWave.UPnPBridge.UI.UPnPBinaryLigh" +
            "tCPForm\" AutoHidePortion=\"0.25\" IsHidden=\"False\" IsFloat=\"False\" />\r\n    <Content ID" +
            "=\"4\" PersistString=\"Pridevex.ZWave.UPnPBridge.UI.UPnPDeviceScannerForm\" AutoHidePortio" +
            "n=\"0.25\" IsHidden=\"False\" IsFloat=\"False\" />\r\n    <Content ID=\"5\" PersistString=\"Pri" +
            "devex.ZWave.UPnPBridge.UI.NodeForm\" AutoHidePortion=\"0.25\" IsHidden=\"False\" IsFloat=\"F" +
            "alse\" />\r\n    <Content ID=\"6\" PersistString=\"Pridevex.ZWave.UPnPBridge.UI.BridgedUPn" +
            "PDevicesForm\" AutoHidePortion=\"0.25\" IsHidden=\"False\" IsFloat=\"False\" />\r\n    <Con" +
            "tent ID=\"7\" PersistString=\"Pridevex.ZWave.UPnPBridge.UI.AssociationsForm\" AutoHidePorti" +
            "on=\"0.25\" IsHidden=\"False\" IsFloat=\"False\" />\r\n  </Contents>\r\n  <Panes Count=\"12" +
            "\">\r\n    <Pane ID=\"0\" DockState=\"DockLeft\" ActiveContent=\"5\">\r\n      <Contents Cou" +
            "nt=\"1\">\r\n        <Content ID=\"0\" RefID=\"5\" />\r\n      </Contents>\r\n    </Pane>\r\n" +
            "    <Pane ID=\"1\" DockState=\"Document\" ActiveContent=\"0\">\r\n      <Contents Count=\"1" +
            "\">\r\n        <Content ID=\"0\" RefID=\"0\" />\r\n      </Contents>\r\n    </Pane>\r\n    <" +
            "Pane ID=\"2\" DockState=\"Float\" ActiveContent=\"-1\">\r\n      <Contents Count=\"1\">\r\n " +
            "       <Content ID=\"0\" RefID=\"4\" />\r\n      </Contents>\r\n    </Pane>\r\n    <Pane ID" +
            "=\"3\" DockState=\"Float\" ActiveContent=\"-1\">\r\n      <Contents Count=\"1\">\r\n        <" +
            "Content ID=\"0\" RefID=\"2\" />\r\n      </Contents>\r\n    </Pane>\r\n    <Pane ID=\"4\" Dock" +
            "State=\"Document\" ActiveContent=\"2\">\r\n      <Contents Count=\"1\">\r\n        <Content " +
            "ID=\"0\" RefID=\"2\" />\r\n      </Contents>\r\n    </Pane>\r\n    <Pane ID=\"5\" DockState=\"F" +
            "loat\" ActiveContent=\"-1\">\r\n      <Contents Count=\"1\">\r\n        <Content ID=\"0\" Ref" +
            "ID=\"6\" />\r\n      </Contents>\r\n    </Pane>\r\n    <Pane ID=\"6\" DockState=\"Document\" A" +
            "ctiveContent=\"3\">\r\n      <Contents Count=\"1\">\r\n        <Content ID=\"0\" RefID=\"3\" />" +
            "\r\n      </Contents>\r\n    </Pane>\r\n    <Pane ID=\"7\" DockState=\"Document\" ActiveConten" +
            "t=\"7\">\r\n      <Contents Count=\"1\">\r\n        <Content ID=\"0\" RefID=\"7\" />\r\n      <" +
            "/Contents>\r\n    </Pane>\r\n    <Pane ID=\"8\" DockState=\"DockRight\" ActiveContent=\"6\">\r\n" +
            "      <Contents Count=\"1\">\r\n        <Content ID=\"0\" RefID=\"6\" />\r\n      </Contents>" +
            "\r\n    </Pane>\r\n    <Pane ID=\"9\" DockState=\"DockRight\" ActiveContent=\"4\">\r\n      <Co" +
            "ntents Count=\"1\">\r\n        <Content ID=\"0\" RefID=\"4\" />\r\n      </Contents>\r\n    </Pa" +
            "ne>\r\n    <Pane ID=\"10\" DockState=\"Float\" ActiveContent=\"-1\">\r\n      <Contents Count=\"" +
            "1\">\r\n        <Content ID=\"0\" RefID=\"1\" />\r\n      </Contents>\r\n    </Pane>\r\n    <Pan" +
            "e ID=\"11\" DockState=\"Document\" ActiveContent=\"1\">\r\n      <Contents Count=\"1\">\r\n     " +
            "   <Content ID=\"0\" RefID=\"1\" />\r\n      </Contents>\r\n    </Pane>\r\n  </Panes>\r\n  <Doc" +
            "kWindows>\r\n    <DockWindow ID=\"0\" DockState=\"Document\" ZOrderIndex=\"0\">\r\n      <Nest" +
            "edPanes Count=\"5\">\r\n        <Pane ID=\"0\" RefID=\"4\" PrevPane=\"-1\" Alignment=\"Right\" P" +
            "roportion=\"0.5\" />\r\n        <Pane ID=\"1\" RefID=\"1\" PrevPane=\"4\" Alignment=\"Left\" Prop" +
            "ortion=\"0.472822059111027\" />\r\n        <Pane ID=\"2\" RefID=\"6\" PrevPane=\"4\" Alignment" +
            "=\"Bottom\" Proportion=\"0.5\" />\r\n        <Pane ID=\"3\" RefID=\"7\" PrevPane=\"1\" Alignment" +
            "=\"Bottom\" Proportion=\"0.664963503649635\" />\r\n        <Pane ID=\"4\" RefID=\"11\" PrevPane" +
            "=\"7\" Alignment=\"Bottom\" Proportion=\"0.5\" />\r\n      </NestedPanes>\r\n    </DockWindow" +
            ">\r\n    <DockWindow ID=\"1\" DockState=\"DockLeft\" ZOrderIndex=\"3\">\r\n      <NestedPanes" +
            " Count=\"1\">\r\n        <Pane ID=\"0\" RefID=\"0\" PrevPane=\"-1\" Alignment=\"Bottom\" Propor" +
            "tion=\"0.5\" />\r\n      </NestedPanes>\r\n    </DockWindow>\r\n    <DockWindow ID=\"2\" Dock" +
            "State=\"DockRight\" ZOrderIndex=\"2\">\r\n      <NestedPanes Count=\"2\">\r\n        <Pane I" +
            "D=\"0\" RefID=\"8\" PrevPane=\"-1\" Alignment=\"Left\" Proportion=\"0.5\" />\r\n        <Pane ID" +
            "=\"1\" RefID=\"9\" PrevPane=\"8\" Alignment=\"Bottom\" Proportion=\"0.5\" />\r\n      </NestedP" +
            "anes>\r\n    </DockWindow>\r\n    <DockWindow ID=\"3\" DockState=\"DockTop\" ZOrderIndex=\"4\">" +
            "\r\n      <NestedPanes Count=\"0\" />\r\n    </DockWindow>\r\n    <DockWindow ID=\"4\" DockSt" +
            "ate=\"DockBottom\" ZOrderIndex=\"1\">\r\n      <NestedPanes Count=\"0\" />\r\n    </DockWindow" +
            ">\r\n  </DockWindows>\r\n  <FloatWindows Count=\"4\">\r\n    <FloatWindow ID=\"0\" Bounds=\"17" +
            "28, 424, 429, 409\" ZOrderIndex=\"0\">\r\n      <NestedPanes Count=\"1\">\r\n        <Pane I" +
            "D=\"0\" RefID=\"3\" PrevPane=\"-1\" Alignment=\"Right\" Proportion=\"0.5\" />\r\n      </Nested" +
            "Panes>\r\n    </FloatWindow>\r\n    <FloatWindow ID=\"1\" Bounds=\"1242, 261, 454, 456\" ZOrde" +
            "rIndex=\"1\">\r\n      <NestedPanes Count=\"1\">\r\n        <Pane ID=\"0\" RefID=\"5\" PrevPane=" +
            "\"-1\" Alignment=\"Right\" Proportion=\"0.5\" />\r\n      </NestedPanes>\r\n    </FloatWindow>" +
            "\r\n    <FloatWindow ID=\"2\" Bounds=\"1847, 279, 446, 419\" ZOrderIndex=\"2\">\r\n      <Nested" +
            "Panes Count=\"1\">\r\n        <Pane ID=\"0\" RefID=\"2\" PrevPane=\"-1\" Alignment=\"Right\" Pr" +
            "oportion=\"0.5\" />\r\n      </NestedPanes>\r\n    </FloatWindow>\r\n    <FloatWindow ID=\"3\" " +
            "Bounds=\"1370, 550, 491, 440\" ZOrderIndex=\"3\">\r\n      <NestedPanes Count=\"1\">\r\n       " +
            " <Pane ID=\"0\" RefID=\"10\" PrevPane=\"-1\" Alignment=\"Right\" Proportion=\"0.5\" />\r\n      <" +
            "/NestedPanes>\r\n    </FloatWindow>\r\n  </FloatWindows>\r\n</DockPanel>")]
        public string DefaultLayout {
            get {
                return ((string)(this["DefaultLayout"]));
            }
            set {
                this["DefaultLayout"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string LastUsedDevice {
            get {
                return ((string)(this["LastUsedDevice"]));
            }
            set {
                this["LastUsedDevice"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int FormHeight {
            get {
                return ((int)(this["FormHeight"]));
            }
            set {
                this["FormHeight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int FormWidth {
            get {
                return ((int)(this["FormWidth"]));
            }
            set {
                this["FormWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Windows.Forms.FormWindowState FormState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["FormState"]));
            }
            set {
                this["FormState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public byte[] NetworkKey {
            get {
                return ((byte[])(this["NetworkKey"]));
            }
            set {
                this["NetworkKey"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public byte[] CommandClassesStore {
            get {
                return ((byte[])(this["CommandClassesStore"]));
            }
            set {
                this["CommandClassesStore"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public byte[] StorageCustomHAL {
            get {
                return ((byte[])(this["StorageCustomHAL"]));
            }
            set {
                this["StorageCustomHAL"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool SecurityEnabled {
            get {
                return ((bool)(this["SecurityEnabled"]));
            }
            set {
                this["SecurityEnabled"] = value;
            }
        }
    }
}
