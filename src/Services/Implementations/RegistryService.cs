using DaltaTo.Wpf.Services.Interfaces;
using Microsoft.Win32;

namespace DaltaTo.Wpf.Services.Implementations
{
    public class RegistryService : IRegistryService
    {
        private const string TerminalServerKey = @"SYSTEM\CurrentControlSet\Control\Terminal Server";
        private const string RdpTcpKey = TerminalServerKey + @"\WinStations\RDP-Tcp";
        private const int DefaultRdpPort = 3389;

        public int GetRdpPort()
        {
            using var key = Registry.LocalMachine.OpenSubKey(RdpTcpKey);
            return key?.GetValue("PortNumber") is int port ? port : DefaultRdpPort;
        }

        public void SetRdpPort(int port)
        {
            using var key = Registry.LocalMachine.CreateSubKey(RdpTcpKey);
            key.SetValue("PortNumber", port, RegistryValueKind.DWord);
        }

        public bool IsRdpEnabled()
        {
            // fDenyTSConnections is 0 when connections are allowed; a missing value means denied.
            using var key = Registry.LocalMachine.OpenSubKey(TerminalServerKey);
            return key?.GetValue("fDenyTSConnections") is 0;
        }

        public void SetRdpEnabled(bool enabled)
        {
            using var key = Registry.LocalMachine.CreateSubKey(TerminalServerKey);
            key.SetValue("fDenyTSConnections", enabled ? 0 : 1, RegistryValueKind.DWord);
        }
    }
}
