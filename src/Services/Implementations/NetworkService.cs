using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;
using DaltaTo.Wpf.Models;
using DaltaTo.Wpf.Services.Interfaces;

namespace DaltaTo.Wpf.Services.Implementations
{
    public class NetworkService : INetworkService
    {
        private readonly ISystemService _systemService;
        private readonly ILoggerService _logger;

        public NetworkService(ISystemService systemService, ILoggerService logger)
        {
            _systemService = systemService;
            _logger = logger;
        }

        public List<NetworkSeries> GetSupportedSeries()
        {
            return new List<NetworkSeries>
            {
                new NetworkSeries
                {
                    Name = "192.168.x.x",
                    Subnets =
                    {
                        new SubnetOption { Gateway = "192.168.0.1", Netmask = "255.255.255.0" },
                        new SubnetOption { Gateway = "192.168.1.1", Netmask = "255.255.255.0" }
                    }
                },
                new NetworkSeries
                {
                    Name = "172.16.x.x",
                    Subnets = { new SubnetOption { Gateway = "172.16.0.1", Netmask = "255.255.255.0" } }
                },
                new NetworkSeries
                {
                    Name = "10.x.x.x",
                    Subnets = { new SubnetOption { Gateway = "10.0.0.1", Netmask = "255.255.255.0" } }
                }
            };
        }

        public bool IsValidIpv4(string ipAddress)
        {
            var parts = ipAddress.Trim().Split('.');
            return parts.Length == 4 && parts.All(part =>
                part.Length is >= 1 and <= 3 && part.All(char.IsAsciiDigit) && int.Parse(part) <= 255);
        }

        public async Task<bool> ApplyStaticIpAsync(string ipAddress, string gateway, string netmask)
        {
            var adapter = GetActiveAdapter();
            if (adapter == null)
            {
                _logger.LogError("No active network adapter found.");
                return false;
            }

            _logger.LogSystem($"Setting static IP {ipAddress} on \"{adapter.Name}\"...");
            var success = await _systemService.RunProcessAsync("netsh", $"interface ipv4 set address name=\"{adapter.Name}\" static {ipAddress} {netmask} {gateway}");
            if (success)
            {
                _logger.LogInfo($"Static IP {ipAddress} applied to \"{adapter.Name}\".");
            }
            else
            {
                _logger.LogError($"Failed to apply static IP {ipAddress} to \"{adapter.Name}\".");
            }

            return success;
        }

        public string GetCurrentIpAddress()
        {
            var address = GetActiveAdapter()?.GetIPProperties().UnicastAddresses
                .FirstOrDefault(a => a.Address.AddressFamily == AddressFamily.InterNetwork);
            return address?.Address.ToString() ?? "Not available";
        }

        private static NetworkInterface? GetActiveAdapter()
        {
            return NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n =>
                n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
        }
    }
}
