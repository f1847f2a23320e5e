/*
 * Maps an application state to the brush used for the status message, reading each brush by key
 * from the first merged dictionary of the running application's resources. It suits one-way
 * bindings only, since converting back throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Data;
using Sytemex.V1.Base;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// Класс устанавливает цвет сообщения о статусе выполняемой операции.
    /// </summary>
    internal class ApplicationStateToStatusTextBlockColorConverter : IValueConverter
    {
        public object Convert(object o, Type type, object parameter, CultureInfo culture)
        {
            // Unboxing requires the bound value to be an ApplicationStateKind, so any other type,
            // or null, throws here.
            var applicationState = (ApplicationStateKind)o;

            // Completed and cancelled burns and erases, and Play and Pause, all use the default
            // text colour.
            if (applicationState == ApplicationStateKind.Play ||
                applicationState == ApplicationStateKind.Pause ||
                applicationState == ApplicationStateKind.EraseComplite ||
                applicationState == ApplicationStateKind.BurnComplite ||
                applicationState == ApplicationStateKind.BurnCanceled ||
                applicationState == ApplicationStateKind.EraseCanceled)
            {
                return (SolidColorBrush)Application.Current.Resources.MergedDictionaries[0]["DefaultStatusTextColor"];
            }
            // A failed burn is the only state that gets the error colour.
            if (applicationState == ApplicationStateKind.BurnError)
            {
                return (SolidColorBrush)Application.Current.Resources.MergedDictionaries[0]["ErrorStatusTextColor"];
            }
            // Erasing in progress has its own colour, separate from completed or cancelled erases.
            if (applicationState == ApplicationStateKind.Erasing)
            {
                // Every state not matched above, Stopped for example, falls through to the
                // DefaultBackground brush.
                return (SolidColorBrush)Application.Current.Resources.MergedDictionaries[0]["ErasingStatusTextColor"];
            }
            else
                return (SolidColorBrush)Application.Current.Resources.MergedDictionaries[0]["DefaultBackground"];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
