/*
 * Binds each radio button to one enum value: a button is checked when the bound value equals its
 * ConverterParameter, and checking it writes that value back.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Mitero.LANROVIA.SlopeAnalyzer.Shared.Helpers.Converters
{
    public class EnumToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.Equals(parameter);
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unchecking returns DoNothing, so the source keeps the value set by the newly checked
            // button.
            if (!(bool)value)
            {
                return Binding.DoNothing;
            }
            else
            {
                return parameter;
            }
        }
    }
}
