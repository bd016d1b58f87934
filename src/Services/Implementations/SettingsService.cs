using DaltaTo.Wpf.Services.Interfaces;

namespace DaltaTo.Wpf.Services.Implementations
{
    public class SettingsService : ISettingsService
    {
        public SettingsService(ISystemService systemService, ILoggerService logger)
        {
        }
    }
}
