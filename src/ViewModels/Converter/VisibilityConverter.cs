/*
 * Shows an element when the bound value's text is in the comma-separated parameter list, or, with
 * a leading "!", when it is not in that list.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace WlanWizard.App.ViewModels.Converter
{
    /// <summary>
    /// 値が ConverterParameter の一覧 (カンマ区切り) にあれば表示、先頭が "!" なら一覧に無いとき表示
    /// </summary>
    public class VisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var values = (string)parameter;
            var isListed = values.TrimStart('!').Split(',').Contains(value?.ToString());
            // For example, parameter "!Open,Shared" with value Open gives isListed true, and true
            // != true is false, so the result is Collapsed.
            return isListed != values.StartsWith("!") ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
