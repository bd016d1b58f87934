using DaltaTo.Wpf.Services.Interfaces;

namespace DaltaTo.Wpf.Services.Implementations
{
    public class SecurityService : ISecurityService
    {
        private readonly ISystemService _systemService;
        private readonly ILoggerService _logger;

        public SecurityService(ISystemService systemService, ILoggerService logger)
        {
            _systemService = systemService;
            _logger = logger;
        }
    }
}
