/*
 * Chooses the progress bar background brush from the first merged resource dictionary according to
 * ProcessKind. Complite selects green, Error red and Modal yellow, and any other kind gets the
 * default brush.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using Sytemex.V1.Base;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// Convert kind of strong process.
    /// In accordance with kind of processgreen, red or default color will choose.
    /// </summary>
    class ProcessKindToProgressBarColorConverter : IValueConverter
    {
        #region IValueConverter Members
        public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast throws if the value is null or not a ProcessKind; the local holds that
            // ProcessKind.
            ProcessKind applicationStateKind = (ProcessKind)o;

            if (applicationStateKind == ProcessKind.Complite)
                return (SolidColorBrush)System.Windows.Application.Current.Resources.MergedDictionaries[0]["ProgressBarGreenBackground"];

            if (applicationStateKind == ProcessKind.Error)
                return (SolidColorBrush)System.Windows.Application.Current.Resources.MergedDictionaries[0]["ProgressBarRedBackground"];

            if (applicationStateKind == ProcessKind.Modal)
                return (SolidColorBrush)System.Windows.Application.Current.Resources.MergedDictionaries[0]["ProgressBarYellowBackground"];

            // Any ProcessKind not tested above, including kinds added later, falls back to
            // DefaultBackground instead of throwing.
            return (SolidColorBrush)System.Windows.Application.Current.Resources.MergedDictionaries[0]["DefaultBackground"];
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
