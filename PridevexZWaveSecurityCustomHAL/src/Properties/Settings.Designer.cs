namespace Pridevex.ZWave.SecurityCustomHAL.Properties {
    
    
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
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool SecurityTestEnabled {
            get {
                return ((bool)(this["SecurityTestEnabled"]));
            }
            set {
                this["SecurityTestEnabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool SecurityDisableAllTimers {
            get {
                return ((bool)(this["SecurityDisableAllTimers"]));
            }
            set {
                this["SecurityDisableAllTimers"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IncludedNode {
            get {
                return ((bool)(this["IncludedNode"]));
            }
            set {
                this["IncludedNode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IncludingController {
            get {
                return ((bool)(this["IncludingController"]));
            }
            set {
                this["IncludingController"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool DelayKeySet {
            get {
                return ((bool)(this["DelayKeySet"]));
            }
            set {
                this["DelayKeySet"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool DelayKeyVerify {
            get {
                return ((bool)(this["DelayKeyVerify"]));
            }
            set {
                this["DelayKeyVerify"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool DelayNonceGetIC {
            get {
                return ((bool)(this["DelayNonceGetIC"]));
            }
            set {
                this["DelayNonceGetIC"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool DelayNonceGetIN {
            get {
                return ((bool)(this["DelayNonceGetIN"]));
            }
            set {
                this["DelayNonceGetIN"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool DelayNonceReportIC {
            get {
                return ((bool)(this["DelayNonceReportIC"]));
            }
            set {
                this["DelayNonceReportIC"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool DelayNonceReportIN {
            get {
                return ((bool)(this["DelayNonceReportIN"]));
            }
            set {
                this["DelayNonceReportIN"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool DelaySchemeGet {
            get {
                return ((bool)(this["DelaySchemeGet"]));
            }
            set {
                this["DelaySchemeGet"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool DelaySchemeInherit {
            get {
                return ((bool)(this["DelaySchemeInherit"]));
            }
            set {
                this["DelaySchemeInherit"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool DelaySchemeReport {
            get {
                return ((bool)(this["DelaySchemeReport"]));
            }
            set {
                this["DelaySchemeReport"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool DelaySchemeReportASI {
            get {
                return ((bool)(this["DelaySchemeReportASI"]));
            }
            set {
                this["DelaySchemeReportASI"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool InvalidMACNKS {
            get {
                return ((bool)(this["InvalidMACNKS"]));
            }
            set {
                this["InvalidMACNKS"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool InvalidMACNKV {
            get {
                return ((bool)(this["InvalidMACNKV"]));
            }
            set {
                this["InvalidMACNKV"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool InvalidNKS {
            get {
                return ((bool)(this["InvalidNKS"]));
            }
            set {
                this["InvalidNKS"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool InvalidNKV {
            get {
                return ((bool)(this["InvalidNKV"]));
            }
            set {
                this["InvalidNKV"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool InvalidNonceNKS {
            get {
                return ((bool)(this["InvalidNonceNKS"]));
            }
            set {
                this["InvalidNonceNKS"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool InvalidNonceNKV {
            get {
                return ((bool)(this["InvalidNonceNKV"]));
            }
            set {
                this["InvalidNonceNKV"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool InvalidSchemeGet {
            get {
                return ((bool)(this["InvalidSchemeGet"]));
            }
            set {
                this["InvalidSchemeGet"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool InvalidSchemeInherit {
            get {
                return ((bool)(this["InvalidSchemeInherit"]));
            }
            set {
                this["InvalidSchemeInherit"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool InvalidSchemeReport {
            get {
                return ((bool)(this["InvalidSchemeReport"]));
            }
            set {
                this["InvalidSchemeReport"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DelayKeySetValue {
            get {
                return ((int)(this["DelayKeySetValue"]));
            }
            set {
                this["DelayKeySetValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DelayKeyVerifyValue {
            get {
                return ((int)(this["DelayKeyVerifyValue"]));
            }
            set {
                this["DelayKeyVerifyValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DelayNonceGetICValue {
            get {
                return ((int)(this["DelayNonceGetICValue"]));
            }
            set {
                this["DelayNonceGetICValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DelayNonceGetINValue {
            get {
                return ((int)(this["DelayNonceGetINValue"]));
            }
            set {
                this["DelayNonceGetINValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DelayNonceReportICValue {
            get {
                return ((int)(this["DelayNonceReportICValue"]));
            }
            set {
                this["DelayNonceReportICValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DelayNonceReportINValue {
            get {
                return ((int)(this["DelayNonceReportINValue"]));
            }
            set {
                this["DelayNonceReportINValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DelaySchemeGetValue {
            get {
                return ((int)(this["DelaySchemeGetValue"]));
            }
            set {
                this["DelaySchemeGetValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DelaySchemeInheritValue {
            get {
                return ((int)(this["DelaySchemeInheritValue"]));
            }
            set {
                this["DelaySchemeInheritValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DelaySchemeReportValue {
            get {
                return ((int)(this["DelaySchemeReportValue"]));
            }
            set {
                this["DelaySchemeReportValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DelaySchemeReportASIValue {
            get {
                return ((int)(this["DelaySchemeReportASIValue"]));
            }
            set {
                this["DelaySchemeReportASIValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int InvalidSchemeGetValue {
            get {
                return ((int)(this["InvalidSchemeGetValue"]));
            }
            set {
                this["InvalidSchemeGetValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int InvalidSchemeInheritValue {
            get {
                return ((int)(this["InvalidSchemeInheritValue"]));
            }
            set {
                this["InvalidSchemeInheritValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int InvalidSchemeReportValue {
            get {
                return ((int)(this["InvalidSchemeReportValue"]));
            }
            set {
                this["InvalidSchemeReportValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public byte[] InvalidMACNKSValue {
            get {
                return ((byte[])(this["InvalidMACNKSValue"]));
            }
            set {
                this["InvalidMACNKSValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public byte[] InvalidMACNKVValue {
            get {
                return ((byte[])(this["InvalidMACNKVValue"]));
            }
            set {
                this["InvalidMACNKVValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public byte[] InvalidNKSValue {
            get {
                return ((byte[])(this["InvalidNKSValue"]));
            }
            set {
                this["InvalidNKSValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public byte[] InvalidNKVValue {
            get {
                return ((byte[])(this["InvalidNKVValue"]));
            }
            set {
                this["InvalidNKVValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public byte[] InvalidNonceNKSValue {
            get {
                return ((byte[])(this["InvalidNonceNKSValue"]));
            }
            set {
                this["InvalidNonceNKSValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public byte[] InvalidNonceNKVValue {
            get {
                return ((byte[])(this["InvalidNonceNKVValue"]));
            }
            set {
                this["InvalidNonceNKVValue"] = value;
            }
        }
    }
}
