using DaltaTo.Wpf.Services.Implementations;
using DaltaTo.Wpf.ViewModels;
using Xunit;

namespace DaltaTo.Wpf.Tests
{
    public class MainViewModelTests
    {
        [Fact]
        public void RefreshStatusPicksUpChangesAndIpClickRequestsWizard()
        {
            var logger = new LoggerService();
            var system = new SystemService(logger);
            var registry = new InMemoryRegistryService();
            var network = new NetworkService(system, logger);
            var viewModel = new MainViewModel(system, registry, network, new HardwareService(),
                new SecurityService(system, logger), new OptimizeService(system, logger), new ToolService(system, logger),
                new SettingsService(system, logger), new BrandingService(), logger);

            Assert.Same(logger.Logs, viewModel.Logs);
            Assert.Equal("Disabled", viewModel.RdpStatus);
            Assert.Equal(3389, viewModel.RdpPort);
            Assert.Equal(network.GetCurrentIpAddress(), viewModel.IpAddress);

            registry.Port = 3390;
            registry.RdpEnabled = true;
            viewModel.RefreshStatus();
            Assert.Equal("Enabled", viewModel.RdpStatus);
            Assert.Equal(3390, viewModel.RdpPort);

            var requested = false;
            viewModel.RequestOpenIpWizard += () => requested = true;
            viewModel.OpenIpWizardCommand.Execute(null);
            Assert.True(requested);
        }
    }
}
