using System.Windows;

namespace Sytemex.V1.Controls {
    /// <summary>
    /// <para>Represents a text log view that appends plain and colored text.</para>
    /// </summary>
    public interface ITextLogView {

        #region Methods
        /// <summary>
        /// Plain append methods add text as it stands; the Line variants also end the line.
        /// </summary>
        void Append(string text);
        void AppendLine();
        void AppendLine(string text);
        void Clear();
        void AppendRedText(string text);
        void AppendRedLine(string text);
        void AppendGreenText(string text);
        void AppendGreenLine(string text);
        /// <summary>
        /// The colour variants take any brush; the red and green methods are fixed-colour forms of
        /// these.
        /// </summary>
        void AppendColorText(string text, System.Windows.Media.Brush foreground);
        void AppendColorLine(string text, System.Windows.Media.Brush foreground);
        #endregion

    }
}
