using System;
using System.Globalization;
using System.Windows.Data;

namespace PET.EngineeringViewModels.Views
{
    /// <summary>
    /// Shows a project's 0/1 flag (corrosion, derating) as a check box: 1 is checked.
    /// </summary>
    public class FlagConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToInt64(value) == 1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is true ? 1L : 0L;
        }
    }
}
