/*
 * Code-behind for the editor dialog: sets the localization culture from the logger's configured
 * language, builds the XAML, takes the view model declared as the "viewmodel" resource, and closes
 * the window when that view model reports a completed save.
 */
using KmlParametersEditor.ViewModels;
using System;
using System.Globalization;

namespace TalraRen.Views
{
    /// <summary>
    /// Interaction logic for EditorWindow.xaml
    /// </summary>
    public partial class EditorWindow
    {
        #region Public Properties

        public EditorViewModel ViewModel { get; private set; }

        #endregion

        #region Public Constructors

        public EditorWindow()
        {
            // The culture is set before InitializeComponent so that strings resolved while the
            // markup loads use the configured language.
            WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = new CultureInfo(ZalsaZaFsxLogger.Styles.Helpers.LoggerConfiguration.GetConfiguration().Language);

            InitializeComponent();

            // The "as" cast yields null if the resource is missing or of another type, and the
            // next line would then throw.
            ViewModel = Resources["viewmodel"] as EditorViewModel;
            ViewModel.SaveCompleted += ViewModel_SaveCompleted;
        }

        #endregion

        #region Private Methods

        private void ViewModel_SaveCompleted(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}
