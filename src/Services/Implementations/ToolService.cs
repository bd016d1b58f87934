using DaltaTo.Wpf.Services.Interfaces;

namespace DaltaTo.Wpf.Services.Implementations
{
    public class ToolService : IToolService
    {
        public ToolService(ISystemService systemService, ILoggerService logger)
        {
        }
    }
}
