using DaltaTo.Wpf.Services.Interfaces;

namespace DaltaTo.Wpf.Services.Implementations
{
    public class SecurityService : ISecurityService
    {
        public SecurityService(ISystemService systemService, ILoggerService logger)
        {
        }
    }
}
