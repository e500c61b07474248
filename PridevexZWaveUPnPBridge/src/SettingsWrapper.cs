using System;
using System.Windows.Forms;
using Pridevex.ZWave.UPnPBridge.Properties;

namespace Pridevex.ZWave.UPnPBridge
{
    /// <summary>
    /// Gives the rest of the program the user settings it reads and stores.
    /// </summary>
    public class SettingsWrapper
    {
        public string UserLayout
        {
            get { return Settings.Default.UserLayout; }
            set { Settings.Default.UserLayout = value; }
        }

        /// <summary>
        /// The default dock layout. Mono's settings store can write it back blank, so a blank value
        /// gives the declared default.
        /// </summary>
        public string DefaultLayout
        {
            get
            {
                string layout = Settings.Default.DefaultLayout;
                return String.IsNullOrWhiteSpace(layout) ? (string)Settings.Default.Properties["DefaultLayout"].DefaultValue : layout;
            }
        }

        public string LastUsedDevice
        {
            get { return Settings.Default.LastUsedDevice; }
            set { Settings.Default.LastUsedDevice = value; }
        }

        public int FormWidth
        {
            get { return Settings.Default.FormWidth; }
            set { Settings.Default.FormWidth = value; }
        }

        public int FormHeight
        {
            get { return Settings.Default.FormHeight; }
            set { Settings.Default.FormHeight = value; }
        }

        public FormWindowState FormState
        {
            get { return Settings.Default.FormState; }
            set { Settings.Default.FormState = value; }
        }

        public byte[] CommandClassesStore
        {
            get { return Settings.Default.CommandClassesStore; }
            set { Settings.Default.CommandClassesStore = value; }
        }

        public void Save()
        {
            Settings.Default.Save();
        }
    }
}
