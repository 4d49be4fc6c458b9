/*
 * Holds two user-scoped boolean settings, Extrude and Tessellate, each defaulting to true, behind
 * one shared synchronized instance. The plugin reads them when a flight log is generated to decide
 * whether to strip those elements from the KML. The editor view model loads them into its
 * properties and writes them back, then persists them with Save.
 */
namespace KmlParametersEditor
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed partial class LocalSettings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that access from the log-generation event handler and
        /// from the editor dialog goes through a thread-safe wrapper.
        /// </summary>
        private static LocalSettings defaultInstance = ((LocalSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new LocalSettings())));

        public static LocalSettings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Extrude
        {
            get
            {
                // The cast needs a stored bool; until a user value is saved, the
                // DefaultSettingValue attribute supplies true.
                return ((bool)(this["Extrude"]));
            }
            set
            {
                this["Extrude"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Tessellate
        {
            get
            {
                return ((bool)(this["Tessellate"]));
            }
            set
            {
                this["Tessellate"] = value;
            }
        }
    }
}
