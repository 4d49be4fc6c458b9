/*
 * Backs the editor dialog. Construction loads the logger configuration's line and poly colours,
 * line width and include-KML flag, plus the two LocalSettings flags, into bindable properties.
 * SaveCommand writes them back, persists both stores, then raises SaveCompleted so the window
 * closes; an exception is shown in a message box instead. Colours are held as WPF Color values but
 * stored in KML's alpha-blue-green-red order, so the two static helpers swap the channel order in
 * each direction.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using KmlParametersEditor.Localization;
using System;
using System.Windows;
using System.Windows.Media;
using ZalsaZaFsxLogger.Styles.Helpers;

namespace KmlParametersEditor.ViewModels
{
    public class EditorViewModel : ViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// Kept from init so that saving assigns onto this instance before the static
        /// SaveConfiguration call.
        /// </summary>
        private LoggerConfiguration configuration;

        private Color lineStyleColor;
        private Color polyStyleColor;
        private bool includeKml;
        private int lineWidth;
        private bool includeExtrude;
        private bool includeTessellate;

        #endregion

        #region Public Events

        /// <summary>
        /// Raised only after both stores have saved without an exception; the editor window closes
        /// itself in response.
        /// </summary>
        public event EventHandler SaveCompleted;

        #endregion

        #region Public Properties

        public Color LineStyleColor
        {
            get => lineStyleColor;
            set
            {
                lineStyleColor = value;
                // Every setter raises PropertyChanged even when the value is unchanged, including
                // the assignments made during init.
                RaisePropertyChanged(nameof(LineStyleColor));
            }
        }

        public Color PolyStyleColor
        {
            get => polyStyleColor;
            set
            {
                polyStyleColor = value;
                RaisePropertyChanged(nameof(PolyStyleColor));
            }
        }

        public bool IncludeKml
        {
            get => includeKml;
            set
            {
                includeKml = value;
                RaisePropertyChanged(nameof(IncludeKml));
            }
        }

        public int LineWidth
        {
            get => lineWidth;
            set
            {
                lineWidth = value;
                RaisePropertyChanged(nameof(LineWidth));
            }
        }

        public bool IncludeExtrude
        {
            get => includeExtrude;
            set
            {
                includeExtrude = value;
                RaisePropertyChanged(nameof(IncludeExtrude));
            }
        }

        public bool IncludeTessellate
        {
            get => includeTessellate;
            set
            {
                includeTessellate = value;
                RaisePropertyChanged(nameof(IncludeTessellate));
            }
        }

        public RelayCommand SaveCommand { get; set; }

        #endregion

        #region Public Constructors

        public EditorViewModel()
        {
            // init runs before SaveCommand exists, so the properties are filled before any save
            // can happen.
            init();

            SaveCommand = new RelayCommand(saveCommandExecute);
        }

        #endregion

        #region Private Methods

        private void saveCommandExecute()
        {
            try
            {
                configuration.LineWidth = LineWidth;
                configuration.LineStyleColor = fromColorToKml(LineStyleColor);
                configuration.PolyStyleColor = fromColorToKml(PolyStyleColor);
                configuration.IncludeKml = IncludeKml;

                // LocalSettings is saved before the logger configuration; if SaveConfiguration
                // then throws, the two flags are already persisted but SaveCompleted is not
                // raised.
                LocalSettings.Default.Extrude = IncludeExtrude;
                LocalSettings.Default.Tessellate = IncludeTessellate;
                LocalSettings.Default.Save();

                LoggerConfiguration.SaveConfiguration();

                SaveCompleted?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // Tell the user; the dialog stays open with the edits, to save again or cancel.
                MessageBox.Show(ex.Message, LocalTranslations.EditorTitle, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void init()
        {
            configuration = LoggerConfiguration.GetConfiguration();
            LineStyleColor = fromKmlToArgb(configuration.LineStyleColor);
            PolyStyleColor = fromKmlToArgb(configuration.PolyStyleColor);
            IncludeKml = configuration.IncludeKml;
            LineWidth = configuration.LineWidth;

            IncludeExtrude = LocalSettings.Default.Extrude;
            IncludeTessellate = LocalSettings.Default.Tessellate;
        }

        public override void Cleanup()
        {
            base.Cleanup();
        }

        private static Color fromKmlToArgb(string kmlValue)
        {
            // The value may arrive with or without a leading '#'; adding it lets the fixed offsets
            // below work, and fewer than eight characters after '#' makes Substring throw.
            if (!kmlValue.StartsWith("#"))
            {
                kmlValue = "#" + kmlValue;
            }

            // With "ff0000ff" this gives a="ff", b="00", g="00", r="ff", rebuilt as "#ffff0000",
            // which is opaque red.
            string a = kmlValue.Substring(1, 2);
            string r = kmlValue.Substring(7, 2);
            string g = kmlValue.Substring(5, 2);
            string b = kmlValue.Substring(3, 2);
            kmlValue = "#" + a + r + g + b;

            // ColorConverter reads the eight-digit string as alpha, red, green, blue.
            return (Color)ColorConverter.ConvertFromString(kmlValue);
        }

        private static string fromColorToKml(Color color)
        {
            string a = color.A.ToString("X2");
            string r = color.R.ToString("X2");
            string g = color.G.ToString("X2");
            string b = color.B.ToString("X2");

            // Opaque red (A=FF, R=FF, G=00, B=00) becomes "#FF0000FF", which fromKmlToArgb turns
            // back into the same colour.
            return "#" + a + b + g + r;
        }
        #endregion
    }
}
