using DaltaTo.Wpf.Services.Interfaces;

namespace DaltaTo.Wpf.Services.Implementations
{
    public class SettingsService : ISettingsService
    {
        private readonly ISystemService _systemService;
        private readonly ILoggerService _logger;

        public SettingsService(ISystemService systemService, ILoggerService logger)
        {
            _systemService = systemService;
            _logger = logger;
        }
    }
}
