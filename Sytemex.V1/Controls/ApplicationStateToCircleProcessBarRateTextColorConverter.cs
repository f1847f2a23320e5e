/*
 * Picks the brush for the circle progress bar's rate text from the application's first merged
 * resource dictionary. The error brush is used while a modal message state is active, otherwise
 * the default brush. The dictionary is read on every conversion, so the brush comes from whichever
 * dictionary is first at that moment.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using Sytemex.V1.Base;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// Convert application state in rate text color of the circle progress bar.
    /// </summary>
    class ApplicationStateToCircleProcessBarRateTextColorConverter : IValueConverter
    {
        #region IValueConverter Members
        public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            ApplicationStateKind applicationStateKind = (ApplicationStateKind)o;

            // ModalMessage and ModalMessageS both count as error states; every other state gets
            // the default brush.
            if (applicationStateKind == ApplicationStateKind.ModalMessage ||
                applicationStateKind == ApplicationStateKind.ModalMessageS)
                return (SolidColorBrush)System.Windows.Application.Current.Resources.MergedDictionaries[0]["CircleProgressBarRateTextErrorColor"];

            return (SolidColorBrush)System.Windows.Application.Current.Resources.MergedDictionaries[0]["CircleProgressBarRateTextDefaultColor"];
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
