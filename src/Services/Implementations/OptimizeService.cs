using DaltaTo.Wpf.Services.Interfaces;

namespace DaltaTo.Wpf.Services.Implementations
{
    public class OptimizeService : IOptimizeService
    {
        private readonly ISystemService _systemService;
        private readonly ILoggerService _logger;

        public OptimizeService(ISystemService systemService, ILoggerService logger)
        {
            _systemService = systemService;
            _logger = logger;
        }
    }
}
