using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// Класс устанавливает видимость панели с настройками эмуляции.
    /// </summary>
    internal class IsOpenSettingPanelToSettingPanelVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Метод возвращает Visibility.Visible, если панель открыта. В противном случае метод возвращает Visibility.Collapsed.
        /// </summary>
        public object Convert(object o, Type type, object parameter, CultureInfo culture)
        {
            // A null or non-bool source makes this cast throw.
            bool isOpen = (bool) o;

            return isOpen ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only Visible maps back to true; both Hidden and Collapsed give false.
            var visibility = (Visibility) value;

            return visibility == Visibility.Visible;
        }
    }
}
