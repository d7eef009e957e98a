/*
 * Before each save of the Product settings, every property is read and assigned back to itself, so
 * values still at their defaults are stored as explicit values.
 */
namespace SatsuMemo.Properties {
    
    // Mono の設定プロバイダは、既定値のままの設定を Save() で空の値として書き出し、次回の起動で
    // 既定値に戻らなくなる（Color は Empty、string は空文字になる）。保存の前に既定値の設定も値として確定させる。
    internal sealed partial class Product {
        
        public Product() {
            this.SettingsSaving += (sender, e) => {
                foreach (global::System.Configuration.SettingsProperty property in this.Properties) {
                    this[property.Name] = this[property.Name];
                }
            };
        }
    }
}
