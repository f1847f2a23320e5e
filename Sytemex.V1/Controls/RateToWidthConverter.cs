/*
 * Scales a bar size by a percentage rate to get the filled width.
 */
using System;
using System.Windows.Data;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// Calculate rectangle size.
    /// </summary>
    class RateToWidthConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members
        public object Convert(object[] o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            if (o.Length < 2)
            {
                throw new ArgumentException("The count of values must be 2", "values");
            }

            // Both values must be boxed doubles, with the size first and the rate second.
            double barSize = (double)o[0];
            double processRate = (double)o[1];

            // The rate is a percentage: size 200 with rate 25 gives 50, and a rate above 100 gives
            // a width wider than the bar.
            double result = barSize * processRate / 100;

            return result;
        }
        public object[] ConvertBack(object value, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
