using System;
using System.Globalization;
using System.Windows.Data;

namespace Sytemex.V1.Controls.Converter.ProgressRateConverters
{
    /// <summary>
    /// The height of the filled part of a square disc gauge: the rate's share (0 to 100) of the
    /// square's side, given as the parameter.
    /// </summary>
    public class ProgressRateToYOffsetDiscConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (int)value * (double)parameter / 100.0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
