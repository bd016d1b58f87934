using System;
using System.Linq;
using System.Threading.Tasks;
using DaltaTo.Wpf.Services.Implementations;
using DaltaTo.Wpf.ViewModels;
using Xunit;

namespace DaltaTo.Wpf.Tests
{
    public class ChangePortTests
    {
        [Fact]
        public async Task ApplyWritesPortOpensFirewallRestartsServiceRefreshesAndCloses()
        {
            var logger = new LoggerService();
            var registry = new InMemoryRegistryService { Port = 3391 };
            var closed = new TaskCompletionSource();
            var refreshed = 0;
            var viewModel = new ChangePortViewModel(registry, new SystemService(logger), logger, () => closed.SetResult(), () => refreshed++);
            Assert.Equal("3391", viewModel.PortText);

            viewModel.PortText = "70000";
            Assert.NotNull(viewModel.ErrorMessage);
            Assert.False(viewModel.ApplyPortCommand.CanExecute(null));

            viewModel.PortText = " 3390 ";
            Assert.Null(viewModel.ErrorMessage);
            Assert.True(viewModel.ApplyPortCommand.CanExecute(null));

            viewModel.ApplyPortCommand.Execute(null);
            await closed.Task.WaitAsync(TimeSpan.FromSeconds(30));

            Assert.Equal(3390, registry.Port);
            Assert.Equal(1, refreshed);
            // The stubs print what they were given, so these lines show that each command ran.
            var logs = logger.Logs.ToList();
            var rule = logs.FindIndex(l => l.EndsWith("netsh advfirewall firewall add rule name=Custom RDP Port 3390 dir=in action=allow protocol=TCP localport=3390"));
            var stop = logs.FindIndex(l => l.EndsWith("] net stop termservice /y"));
            var start = logs.FindIndex(l => l.EndsWith("] net start termservice"));
            Assert.True(rule >= 0 && rule < stop && stop < start, string.Join("\n", logs));
            Assert.DoesNotContain(logs, l => l.Contains("[ERROR]"));
        }

        [Fact]
        public async Task RunProcessReturnsFalseAndLogsErrorWhenProgramFails()
        {
            var logger = new LoggerService();
            var system = new SystemService(logger);

            Assert.False(await system.RunProcessAsync("daltato-no-such-program", string.Empty));
            Assert.Contains(logger.Logs, l => l.Contains("[ERROR]") && l.Contains("daltato-no-such-program"));

            Assert.False(await system.RunProcessAsync("sh", "-c \"exit 3\""));
            Assert.Contains(logger.Logs, l => l.Contains("[ERROR]") && l.Contains("code 3"));
        }
    }
}
