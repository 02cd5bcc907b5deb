using System.Configuration;

namespace MC16.Properties
{
    internal sealed partial class Settings
    {
        public Settings()
        {
            // Mono saves a setting that was never assigned as empty, so its default would be lost
            // on the next start: each one is assigned its own value before the save.
            this.SettingsSaving += delegate
            {
                foreach (SettingsProperty p in this.Properties)
                {
                    this[p.Name] = this[p.Name];
                }
            };
        }
    }
}
