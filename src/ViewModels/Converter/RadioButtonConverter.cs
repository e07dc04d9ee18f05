/*
 * Checks a radio button when the bound enum or bool, as text, equals the parameter string, and
 * writes that value back when the button is checked.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace WlanWizard.App.ViewModels.Converter
{
    /// <summary>
    /// 値 (enum, bool) が ConverterParameter と一致するとき RadioButton を選択
    /// </summary>
    public class RadioButtonConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value?.ToString() == (string)parameter;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unchecking writes nothing, so only the newly checked button sets the value; for
            // example parameter "Static" on an enum target sets TcpIpMethod.Static.
            if (!(value is bool isChecked && isChecked)) return Binding.DoNothing;
            return targetType.IsEnum ? Enum.Parse(targetType, (string)parameter) : System.Convert.ChangeType(parameter, targetType);
        }
    }
}
