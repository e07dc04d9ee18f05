/*
 * Binds an IPAddress to text: null shows as empty, and text that does not parse leaves the source
 * unchanged.
 */
using System;
using System.Globalization;
using System.Net;
using System.Windows.Data;

namespace WlanWizard.App.ViewModels.Converter
{
    /// <summary>
    /// IPAddress と文字列の変換
    /// </summary>
    public class IpAddressConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value?.ToString() ?? string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Invalid text, such as an empty box, returns DoNothing and keeps the previous
            // address.
            return IPAddress.TryParse(value as string, out var address) ? address : Binding.DoNothing;
        }
    }
}
