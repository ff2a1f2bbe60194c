using System;
using System.Globalization;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Hosting;
using Microsoft.Maui.Hosting;

namespace BridaVel
{
    public class TabNameConverter : IValueConverter
    {
        private AppTab _tab;
        private SuperAppViewModel _vm;
        public TabNameConverter(AppTab tab, SuperAppViewModel vm) { _tab = tab; _vm = vm; }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var key = _tab switch {
                AppTab.Dashboard => "tab_main",
                AppTab.Communicator => "tab_comm",
                AppTab.Sos => "tab_sos",
                AppTab.Settings => "tab_settings",
                _ => ""
            };
            return Loc.T(key, _vm.AppLanguage);
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { throw new NotImplementedException(); }
    }

    public class LocalizedStringConverter : IValueConverter
    {
        private SuperAppViewModel _vm;
        private string _key = "";
        private string _prefix = "";
        public LocalizedStringConverter(string key, SuperAppViewModel vm, string prefix = "") { _key = key; _vm = vm; _prefix = prefix; }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => _prefix + Loc.T(_key, _vm.AppLanguage);
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { throw new NotImplementedException(); }
    }

    public class PhraseTextConverter : IValueConverter
    {
        private SuperAppViewModel _vm;
        public PhraseTextConverter(SuperAppViewModel vm) { _vm = vm; }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is PhraseCard card) return card.LocalizedText(_vm.AppLanguage);
            return string.Empty;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { throw new NotImplementedException(); }
    }

    public static class MauiProgram
    {
        public static MauiApp CreateMauiApp()
        {
            var builder = MauiApp.CreateBuilder();
            builder
                .UseMauiApp<App>()
                .ConfigureFonts(fonts => {
                    fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
                    fonts.AddFont("OpenSans-Semibold.ttf", "OpenSansSemibold");
                });
            return builder.Build();
        }
    }
}
