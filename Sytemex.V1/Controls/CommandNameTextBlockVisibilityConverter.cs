/*
 * Hides the command-name TextBlock in the MT_MSelectIColect and MT_MSelectBInitDisc states and
 * shows it in every other ApplicationStateKind.
 */
using System;
using System.Windows.Data;
using Sytemex.V1.Base;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// Convert application state in TextBlock view.
    /// </summary>
    class CommandNameTextBlockVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members
        public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast throws on a null or non-ApplicationStateKind value. Because the result
            // inverts a membership test, any state not listed, including states added later, gives
            // Visible.
            ApplicationStateKind applicationStateKind = (ApplicationStateKind)o;
            return (applicationStateKind == ApplicationStateKind.MT_MSelectIColect) || 
                   (applicationStateKind == ApplicationStateKind.MT_MSelectBInitDisc) 
                   ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
