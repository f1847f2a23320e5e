/*
 * The compact window's contract: shown and closed like any program window, and also a text log
 * view.
 */
using Sytemex.V1.Controls;

namespace Sytemex.V1.View
{
    public interface ICompactModeWindow : IWindow, ITextLogView
    {
    }
}
