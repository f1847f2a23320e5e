/*
 * Shows an element only in the MT_MSelectBInitDisc and CompactMode states and collapses it for
 * every other ApplicationStateKind.
 */
using System;
using System.Windows.Data;
using Sytemex.V1.Base;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// Convert application state in ComboBox visibility.
    /// </summary>
    class ApplicationStateToCompactModeInitDiscVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members
        public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast throws if the bound value is null or not an ApplicationStateKind. Any state
            // not listed falls to the default branch and is hidden.
            switch ((ApplicationStateKind)o) {
                case ApplicationStateKind.MT_MSelectBInitDisc:
                case ApplicationStateKind.CompactMode:
                    return System.Windows.Visibility.Visible;
                default:
                    return System.Windows.Visibility.Collapsed;
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
