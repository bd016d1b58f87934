using System.Collections.Generic;
using System.Threading.Tasks;
using DaltaTo.Wpf.Models;

namespace DaltaTo.Wpf.Services.Interfaces
{
    public interface INetworkService
    {
        List<NetworkSeries> GetSupportedSeries();
        bool IsValidIpv4(string ipAddress);
        Task<bool> ApplyStaticIpAsync(string ipAddress, string gateway, string netmask);
        string GetCurrentIpAddress();
    }
}
