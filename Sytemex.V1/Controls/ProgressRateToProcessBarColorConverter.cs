/*
 * Converts an integer progress percentage into a progress bar brush taken from the first merged
 * application resource dictionary: green for 0–50, yellow for 51–75, red otherwise. It is meant
 * for one-way use.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Sytemex.V1.Controls
{
    /// <summary>
    /// Класс конвектирует числовое значение процента прогресса в изменение цвета прогрессбара.
    /// </summary>
    internal class ProgressRateToProcessBarColorConverter : IValueConverter
    {
        public object Convert(object o, Type type, object parameter, CultureInfo culture)
        {
            // The value must be a boxed int. A double or null throws on unboxing.
            int rank = (int) o;

            if (rank >= 0 && rank <= 50)
            {
                return
                    (SolidColorBrush)
                    Application.Current.Resources.MergedDictionaries[0]["ProgressBarGreenBackground"];
            }

            if (rank >= 51 && rank <= 75)
            {
                return
                    (SolidColorBrush)
                    Application.Current.Resources.MergedDictionaries[0]["ProgressBarYellowBackground"];
            }

            // Everything outside 0–75 lands here and gets red, for example 76, 100 or a negative
            // such as -1.
            return
                (SolidColorBrush)
                Application.Current.Resources.MergedDictionaries[0]["ProgressBarRedBackground"];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
