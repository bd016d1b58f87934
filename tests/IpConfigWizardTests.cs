using System;
using System.Threading.Tasks;
using DaltaTo.Wpf.Services.Implementations;
using DaltaTo.Wpf.ViewModels;
using Xunit;

namespace DaltaTo.Wpf.Tests
{
    public class IpConfigWizardTests
    {
        [Fact]
        public async Task SeriesThenSubnetThenAddressAppliesStaticIp()
        {
            var logger = new LoggerService();
            var closed = new TaskCompletionSource();
            var refreshed = 0;
            var viewModel = new IpConfigWizardViewModel(new NetworkService(new SystemService(logger), logger), logger, () => closed.SetResult(), () => refreshed++);
            var series = viewModel.AvailableSeries[0];
            var subnet = series.Subnets[0];
            var prefix = string.Join('.', subnet.Gateway.Split('.')[..3]) + ".";

            viewModel.SelectSeriesCommand.Execute(series);
            Assert.Equal(1, viewModel.CurrentStep);
            viewModel.SelectSubnetCommand.Execute(subnet);
            Assert.Equal(2, viewModel.CurrentStep);
            Assert.Equal(prefix, viewModel.IpAddress);
            Assert.False(viewModel.ApplyIpCommand.CanExecute(null));

            viewModel.BackCommand.Execute(null);
            Assert.Equal(1, viewModel.CurrentStep);
            viewModel.SelectSubnetCommand.Execute(subnet);

            viewModel.IpAddress += "50";
            Assert.True(viewModel.ApplyIpCommand.CanExecute(null));
            viewModel.ApplyIpCommand.Execute(null);
            await closed.Task.WaitAsync(TimeSpan.FromSeconds(30));

            Assert.Equal(1, refreshed);
            Assert.Contains(logger.Logs, l => l.Contains("netsh interface ipv4 set address name=") && l.EndsWith($" static {prefix}50 {subnet.Netmask} {subnet.Gateway}"));
        }

        [Fact]
        public void IsValidIpv4AcceptsFourPartsFromZeroTo255()
        {
            var logger = new LoggerService();
            var network = new NetworkService(new SystemService(logger), logger);

            Assert.True(network.IsValidIpv4(" 10.0.0.255 "));
            Assert.False(network.IsValidIpv4("10.0.0"));
            Assert.False(network.IsValidIpv4("10.0.0."));
            Assert.False(network.IsValidIpv4("10.0.0.256"));
        }
    }
}
