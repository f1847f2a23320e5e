/*
 * Shows the horizontal progress bar only in the IT_ISelectIColect and IT_ISelectBInitDisc states,
 * and only while the bound rate is above zero. The binding must supply the state first and an int
 * rate second.
 */
using System;
using System.Windows.Data;
using Sytemex.V1.Base;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// Converter for analysis process status.
    /// </summary>
    class HorizontalCircleProcessBarVisibilityConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members
        public object Convert(object[] o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            if (o.Length < 2)
            {
                throw new ArgumentException("The count of values must be more than 1", "values");
            }

            ApplicationStateKind applicationStateKind = (ApplicationStateKind)o[0];
            // The rate must be boxed as an int, and values after the second are not read.
            int processRate = (int)o[1];

            bool result = false;

            if (applicationStateKind == ApplicationStateKind.IT_ISelectIColect ||
                applicationStateKind == ApplicationStateKind.IT_ISelectBInitDisc
                )
            {
                // Example: IT_ISelectIColect with rate 0 gives Collapsed, and with rate 30 gives
                // Visible; any other state gives Collapsed at any rate.
                if (processRate > 0)
                {
                    result = true;
                }
            }

            return result ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }
        public object[] ConvertBack(object value, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
