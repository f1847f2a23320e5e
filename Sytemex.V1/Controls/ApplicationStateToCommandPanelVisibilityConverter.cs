/*
 * Maps an ApplicationStateKind binding value to a WPF Visibility. The bound element is shown only
 * when the current state equals the state given as the converter parameter, and it is collapsed
 * otherwise. Conversion works in one direction only.
 */
namespace Sytemex.V1.Controls {
    using System;
    using System.Windows.Data;
    using Sytemex.V1.Base;

    /// <summary>
    /// Converts the application state to the command panel visibility.
    /// </summary>
    class ApplicationStateToCommandPanelVisibilityConverter : IValueConverter {
        #region IValueConverter Members

        public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture) {

            ApplicationStateKind current_state = (ApplicationStateKind)o;
            // Both casts unbox, so the value and the parameter must be boxed ApplicationStateKind
            // values; a string or null throws.
            ApplicationStateKind equalTo = (ApplicationStateKind)parameter;
            bool equal = equalTo == current_state;

            return equal ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotSupportedException();
            }

        #endregion // IValueConverter Members
        }
    }
