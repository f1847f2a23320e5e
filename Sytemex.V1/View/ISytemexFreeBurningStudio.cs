using Sytemex.V1.Base;
using Sytemex.V1.Domain;

namespace Sytemex.V1.View
{
    /// <summary>
    /// The application as its windows see it: the devices, the active project, device and
    /// command, the state, and the switch between the windows.
    /// </summary>
    public interface ISytemexFreeBurningStudio
    {
        IDeviceManager DeviceManager { get; }
        ProjectViewP ActiveProject { get; set; }
        IDevice ActiveDevice { get; set; }
        ICommand ActiveCommand { get; set; }
        ApplicationStateKind ApplicationState { get; set; }

        void ShowFullMode();
        void ShowCompactMode();
        void ShowQuickStartMode();
        void Exit();
    }
}
