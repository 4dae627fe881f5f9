namespace FpvHelper.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int MapProvider {
            get {
                return ((int)(this["MapProvider"]));
            }
            set {
                this["MapProvider"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ExpImgDefFmt {
            get {
                return ((int)(this["ExpImgDefFmt"]));
            }
            set {
                this["ExpImgDefFmt"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("6")]
        public int MinimumSats {
            get {
                return ((int)(this["MinimumSats"]));
            }
            set {
                this["MinimumSats"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UnitsImperial {
            get {
                return ((bool)(this["UnitsImperial"]));
            }
            set {
                this["UnitsImperial"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ApplyUnitsToCsv {
            get {
                return ((bool)(this["ApplyUnitsToCsv"]));
            }
            set {
                this["ApplyUnitsToCsv"] = value;
            }
        }
    }
}
