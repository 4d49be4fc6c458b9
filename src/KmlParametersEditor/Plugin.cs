/*
 * Registers with the host plugin framework and, on initialisation, subscribes to the flight-log
 * generation event so that the first KML file listed for the zip is rewritten in place according
 * to LocalSettings. When either flag is off, the matching enabled element is removed from that
 * file's text. ExecuteAsync opens the editor dialog modally, where those flags and the logger
 * configuration are changed.
 */
using KmlParametersEditor.Localization;
using KmlParametersEditor.ViewModels;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using ZalsaZa.PluginInterface;
using TalraRen.Views;

namespace KmlParametersEditor
{
    [PluginVersion("2.0.0.0")]
    [Order(3000)]
    [Description("KML Parameters Editor")]
    [DisplayName("Edit KML Parameters")]
    [EditorBrowsable(EditorBrowsableState.Always)]
    public class Plugin : BasePlugin
    {
        #region Public Methods

        public override async Task<PluginResult> InitAsync(PluginInitParameters parameters)
        {
            // Sets Metadata.DisplayName to the localized caption before base initialisation runs.
            SetupCaption();

            PluginEvent.FlightLogFileGenerating += PluginEvent_FlightLogFileGenerating;

            await base.InitAsync(parameters);

            return PluginResult.Success;
        }

        private void PluginEvent_FlightLogFileGenerating(object sender, FlightLogFileGeneratingEventArgs e)
        {
            // Only the first path ending in ".kml" is edited, and the match is case-sensitive, so
            // ".KML" is skipped; with no match the handler does nothing.
            string kmlFile = e.FilesInZip.FirstOrDefault(f => f.EndsWith(".kml"));

            if (kmlFile != null)
            {
                string contents = File.ReadAllText(kmlFile);

                if (!LocalSettings.Default.Extrude)
                {
                    // Only the exact text "<extrude>1</extrude>" is removed; forms with other
                    // spacing or values stay, and with the flag true the file keeps what the
                    // logger wrote.
                    contents = contents.Replace("<extrude>1</extrude>", string.Empty);
                }

                if (!LocalSettings.Default.Tessellate)
                {
                    contents = contents.Replace("<tessellate>1</tessellate>", string.Empty);
                }

                // The file is rewritten even when neither replacement changed anything.
                File.WriteAllText(kmlFile, contents);
            }
        }

        public override Task<PluginResult> ExecuteAsync(object parameter)
        {
            EditorWindow window = new EditorWindow();
            // ShowDialog blocks until the window closes; its result is discarded, so Success is
            // returned whether the user saved or cancelled.
            _ = window.ShowDialog();

            return Task.FromResult(PluginResult.Success);
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        public override string SetupCaption()
        {
            Metadata.DisplayName = LocalTranslations.PluginCaption;
            return base.SetupCaption();
        }

        #endregion
    }
}
