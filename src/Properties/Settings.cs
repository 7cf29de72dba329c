using System.Configuration;

namespace DXFCK.Properties
{
    public sealed partial class Settings
    {
        /// <summary>
        /// Every setting is stored with the value it has now. Mono's settings provider writes a
        /// setting that still holds its default as an empty value, so each one is set first.
        /// </summary>
        public override void Save()
        {
            foreach (SettingsProperty property in Properties)
            {
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }
    }
}
