using DaltaTo.Wpf.Services.Interfaces;

namespace DaltaTo.Wpf.Tests
{
    // Stands in for the Windows registry, which does not exist on Linux.
    public class InMemoryRegistryService : IRegistryService
    {
        public int Port { get; set; } = 3389;
        public bool RdpEnabled { get; set; }

        public int GetRdpPort() => Port;
        public void SetRdpPort(int port) => Port = port;
        public bool IsRdpEnabled() => RdpEnabled;
        public void SetRdpEnabled(bool enabled) => RdpEnabled = enabled;
    }
}
