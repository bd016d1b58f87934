using System;
using System.Threading.Tasks;
using DaltaTo.Wpf.Services.Implementations;
using DaltaTo.Wpf.ViewModels;
using Xunit;

namespace DaltaTo.Wpf.Tests
{
    public class RdpConfigTests
    {
        [Fact]
        public async Task TurningRdpOnWritesRegistryOpensFirewallRefreshesAndCloses()
        {
            var logger = new LoggerService();
            var registry = new InMemoryRegistryService();
            var closed = new TaskCompletionSource();
            var refreshed = 0;
            var viewModel = new RdpConfigViewModel(registry, new SystemService(logger), logger, () => closed.SetResult(), () => refreshed++);
            Assert.False(viewModel.IsRdpEnabled);

            viewModel.IsRdpEnabled = true;
            viewModel.ApplyCommand.Execute(null);
            await closed.Task.WaitAsync(TimeSpan.FromSeconds(30));

            Assert.True(registry.RdpEnabled);
            Assert.Equal(1, refreshed);
            Assert.Contains(logger.Logs, l => l.EndsWith("] netsh advfirewall firewall set rule group=remote desktop new enable=Yes"));
        }
    }
}
