/*
 * Checks the plug-in through its public members: InitAsync must take the caption from resources,
 * and raising the host's static flight log event must rewrite KML files on disk to follow the
 * Extrude and Tessellate settings. The second test writes real files to a temporary folder and
 * changes the shared settings, then puts the settings back and deletes the folder.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Xunit;
using ZalsaZa.PluginInterface;

namespace KmlParametersEditor.Tests
{
    public class PluginTests
    {
        private const string Kml = "<Placemark><extrude>1</extrude><tessellate>1</tessellate></Placemark>";

        [Fact]
        public async Task InitAsync_SetsCaptionFromResources()
        {
            var plugin = new Plugin();

            await plugin.InitAsync(new PluginInitParameters());

            Assert.Equal("Edit KML parameters", plugin.Metadata.DisplayName);
        }

        [Theory]
        [InlineData(false, "<Placemark></Placemark>")]
        [InlineData(true, Kml)]
        public async Task FlightLogFileGenerating_EditsOnlyFirstKml(bool flags, string expected)
        {
            // Each run gets a folder with a random name, so runs can't read each other's files.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string[] files = { Path.Combine(folder, "log.txt"), Path.Combine(folder, "a.kml"), Path.Combine(folder, "b.kml") };
            foreach (string file in files)
            {
                File.WriteAllText(file, Kml);
            }

            // LocalSettings.Default is shared, so its old values are kept here and restored in
            // finally.
            bool extrude = LocalSettings.Default.Extrude, tessellate = LocalSettings.Default.Tessellate;
            try
            {
                LocalSettings.Default.Extrude = flags;
                LocalSettings.Default.Tessellate = flags;
                await new Plugin().InitAsync(new PluginInitParameters());

                PluginEvent.OnFlightLogFileGenerating(null, new FlightLogFileGeneratingEventArgs(files));

                // The test expects log.txt and b.kml to stay as written, and only a.kml to change:
                // with flags false it becomes an empty Placemark, and with true it keeps both
                // elements.
                Assert.Equal(new[] { Kml, expected, Kml }, Array.ConvertAll(files, File.ReadAllText));
            }
            finally
            {
                LocalSettings.Default.Extrude = extrude;
                LocalSettings.Default.Tessellate = tessellate;
                Directory.Delete(folder, true);
            }
        }
    }
}
