/*
 * The quick start window's contract, which adds nothing to showing and closing.
 */
namespace Sytemex.V1.View
{
    public interface IQuickStartWindow : IWindow
    {
    }
}
