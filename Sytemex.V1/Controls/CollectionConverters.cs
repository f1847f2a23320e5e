/*
 * Three one-way WPF value converters turn view-model values into layout and styling: a row count
 * becomes a top margin, an application state picks a brush from the first merged resource
 * dictionary, and a menu kind sets a text block's visibility. Each Convert casts its input
 * directly, so a value of another type throws, and every ConvertBack throws NotSupportedException,
 * so bindings must be one-way.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Windows;
using Sytemex.V1.Controls;
using Sytemex.V1.Base;
using System.Windows.Media.Effects;

namespace Sytemex.V1.Controls
{
    internal class RowsCountToMarginConverter : IValueConverter
    {
        public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            int count = (int) o;
            double rowHeight = 23.743;
            double marg = 17.985;
            // An odd count is rounded up to the next even number before scaling, so 3 rows become
            // 4 and the top margin is 17.985 + 4 × 23.743 = 112.957.
            count = count % 2 == 0 ? count : count + 1;
            double mgrB = marg + count * rowHeight;
            return new Thickness(0, mgrB, 0, 0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    internal class ApplicationStateToCompactModeInformationPanelBorderConverter : IValueConverter
    {
        private readonly List<ApplicationStateKind> KINDS =
            new List<ApplicationStateKind>
                {
                ApplicationStateKind.ErrorReported
                , ApplicationStateKind.ErrorReportedFinish
                };
        public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            ApplicationStateKind kind = (ApplicationStateKind)o;
            // The error background is used only for the two kinds in KINDS; every other state gets
            // the information border brush.
            if(KINDS.Contains(kind))
                return Application.Current.Resources.MergedDictionaries[0]["CompactModeErrorBackground"];
            return Application.Current.Resources.MergedDictionaries[0]["InformationBorderBrush"];
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    internal class ActiveMenuTypeToDefaultTextBlockVisibilityConverter : IValueConverter
    {
        public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            ActiveMenuKind kind = (ActiveMenuKind)o;
            // The default text block is visible only when no menu is active.
            return kind == ActiveMenuKind.None ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
