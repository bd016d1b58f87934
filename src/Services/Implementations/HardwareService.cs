using DaltaTo.Wpf.Services.Interfaces;

namespace DaltaTo.Wpf.Services.Implementations
{
    public class HardwareService : IHardwareService
    {
    }
}
