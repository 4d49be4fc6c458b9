// Small replacement for the WPFLocalizeExtension package, which NuGet does not serve: only what the
// editor window uses. {lex:Loc Key} looks Key up in the resources that the XAML root names through
// ResxLocalizationProvider.DefaultAssembly and DefaultDictionary, in LocalizeDictionary's culture.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows;
using System.Windows.Markup;
using System.Xaml;
using WPFLocalizeExtension.Engine;
using WPFLocalizeExtension.Providers;

[assembly: XmlnsDefinition("http://wpflocalizeextension.codeplex.com", "WPFLocalizeExtension.Engine")]
[assembly: XmlnsDefinition("http://wpflocalizeextension.codeplex.com", "WPFLocalizeExtension.Extensions")]
[assembly: XmlnsDefinition("http://wpflocalizeextension.codeplex.com", "WPFLocalizeExtension.Providers")]

namespace WPFLocalizeExtension.Engine
{
    public class LocalizeDictionary
    {
        private CultureInfo culture;

        public static LocalizeDictionary Instance { get; } = new LocalizeDictionary();

        /// <summary>
        /// The culture of every lookup; the thread's UI culture while unset.
        /// </summary>
        public CultureInfo Culture
        {
            get => culture ?? CultureInfo.CurrentUICulture;
            set => culture = value;
        }
    }
}

namespace WPFLocalizeExtension.Providers
{
    public static class ResxLocalizationProvider
    {
        public static readonly DependencyProperty DefaultAssemblyProperty =
            DependencyProperty.RegisterAttached("DefaultAssembly", typeof(string), typeof(ResxLocalizationProvider));

        public static readonly DependencyProperty DefaultDictionaryProperty =
            DependencyProperty.RegisterAttached("DefaultDictionary", typeof(string), typeof(ResxLocalizationProvider));

        public static string GetDefaultAssembly(DependencyObject obj) => (string)obj.GetValue(DefaultAssemblyProperty);

        public static void SetDefaultAssembly(DependencyObject obj, string value) => obj.SetValue(DefaultAssemblyProperty, value);

        public static string GetDefaultDictionary(DependencyObject obj) => (string)obj.GetValue(DefaultDictionaryProperty);

        public static void SetDefaultDictionary(DependencyObject obj, string value) => obj.SetValue(DefaultDictionaryProperty, value);
    }
}

namespace WPFLocalizeExtension.Extensions
{
    [MarkupExtensionReturnType(typeof(string))]
    public class LocExtension : MarkupExtension
    {
        public LocExtension(string key)
        {
            Key = key;
        }

        [ConstructorArgument("key")]
        public string Key { get; set; }

        /// <summary>
        /// This stub reads the string once, when the XAML loads, so later changes to
        /// LocalizeDictionary.Instance.Culture leave it unchanged; in WPFLocalizeExtension, bound
        /// targets update when the culture changes.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var root = (DependencyObject)((IRootObjectProvider)serviceProvider.GetService(typeof(IRootObjectProvider))).RootObject;
            string assemblyName = ResxLocalizationProvider.GetDefaultAssembly(root);
            string resources = "." + ResxLocalizationProvider.GetDefaultDictionary(root) + ".resources";

            Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == assemblyName)
                ?? Assembly.Load(assemblyName);
            string name = assembly.GetManifestResourceNames().First(n => n.EndsWith(resources));

            var manager = new ResourceManager(name.Substring(0, name.Length - ".resources".Length), assembly);
            return manager.GetString(Key, LocalizeDictionary.Instance.Culture);
        }
    }
}
