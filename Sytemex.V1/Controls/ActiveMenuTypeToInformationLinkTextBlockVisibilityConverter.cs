using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// Класс устанавливает видимость ссылки на документацию.
    /// </summary>
    internal class ActiveMenuTypeToInformationLinkTextBlockVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Метод возвращает Visibility.Collapsed для меню настроек, иначе возвращает Visibility.Visible.
        /// </summary>
        public object Convert(object o, Type type, object parameter, CultureInfo culture)
        {
            // Only the Options menu hides the link, so any other menu value shows it.
            ActiveMenuKind activeMenu = (ActiveMenuKind) o;

            return activeMenu != ActiveMenuKind.Options ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
