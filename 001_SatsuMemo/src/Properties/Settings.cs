namespace SatsuMemo.Properties {
    
    // Mono の設定プロバイダは、既定値のまま読まれた設定を Save() で空の値として書き出し、次回の起動で
    // 既定値に戻らなくなる（Color は Empty、string は空文字になる）。保存の前に既定値の設定も値として確定させる。
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsSaving += (sender, e) => {
                foreach (global::System.Configuration.SettingsPropertyValue value in this.PropertyValues) {
                    if (value.UsingDefaultValue) {
                        value.PropertyValue = value.PropertyValue;
                    }
                }
            };
        }
    }
}
