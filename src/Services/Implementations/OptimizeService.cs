using DaltaTo.Wpf.Services.Interfaces;

namespace DaltaTo.Wpf.Services.Implementations
{
    public class OptimizeService : IOptimizeService
    {
        public OptimizeService(ISystemService systemService, ILoggerService logger)
        {
        }
    }
}
