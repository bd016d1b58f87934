using DaltaTo.Wpf.Services.Interfaces;

namespace DaltaTo.Wpf.Services.Implementations
{
    public class ToolService : IToolService
    {
        private readonly ISystemService _systemService;
        private readonly ILoggerService _logger;

        public ToolService(ISystemService systemService, ILoggerService logger)
        {
            _systemService = systemService;
            _logger = logger;
        }
    }
}
