/*
 * Hides the status TextBlock in MT_MSelectIColect, MT_MSelectBInitDisc and IT_ISelectIColect, and
 * shows it in every other state.
 */
using System;
using System.Windows.Data;
using Sytemex.V1.Base;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// Convert application state in TextBlock view.
    /// </summary>
    class StatusTextBlockVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members
        public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            ApplicationStateKind applicationStateKind = (ApplicationStateKind)o;

            // Unlike the command-name converter, IT_ISelectIColect also hides this text; any state
            // not listed, such as IT_ISelectBInitDisc, shows it.
            return ((applicationStateKind == ApplicationStateKind.MT_MSelectIColect) || 
                    (applicationStateKind == ApplicationStateKind.MT_MSelectBInitDisc) || 
                    (applicationStateKind == ApplicationStateKind.IT_ISelectIColect))
                    ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
