namespace Sytemex.V1.Controls {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Sytemex.V1.Base;

    /// <summary>
    /// Converts a tree level to a left indent
    /// </summary>
    internal class LevelToIndentConverter : IValueConverter {
        #region Properties
        /// <summary>
        /// Left margin per tree level, in device-independent pixels.
        /// </summary>
        private const double IndentSize = 19.0;
        #endregion // Properties

        #region Methods
        /// <summary>
        /// Level to idend coonverter
        /// </summary>
        /// <param name="o"></param>
        /// <param name="type"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object o, Type type, object parameter, System.Globalization.CultureInfo culture) {
            // o must be a boxed int, and any other type throws on unboxing; level 2 gives a left
            // margin of 38.
            return new Thickness((int)o * IndentSize, 0.0, 0.0, 0.0);
            }

        /// <summary>
        /// One-way only.
        /// </summary>
        public object ConvertBack(object o, Type type, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotSupportedException();
            }
        #endregion // Methods
        }
    }
