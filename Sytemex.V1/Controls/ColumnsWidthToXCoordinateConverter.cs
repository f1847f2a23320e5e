/*
 * Adds up all bound column widths to get an X coordinate, shifting any non-zero total by 2.5.
 */
using System;
using System.Windows.Data;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// Sums column widths into an X coordinate.
    /// </summary>
    class ColumnsWidthToXCoordinateConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members
        public object Convert(object[] o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            double width = 0;

            foreach (object columnWidth in o)
            {
                // Each bound value must be a boxed double, or this cast throws.
                width += (double)columnWidth;
            }

            // No values, or widths that sum to zero, give 0 without the shift; widths 100 and 50
            // give 152.5.
            return width == 0 ? width : width + 2.5;
        }
        public object[] ConvertBack(object value, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
