namespace Sytemex.V1.View
{
    /// <summary>
    /// A window of the program, as the application shows and closes it.
    /// </summary>
    public interface IWindow
    {
        void Close();
        void Show();
    }
}
