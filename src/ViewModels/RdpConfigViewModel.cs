using System;
using System.Threading.Tasks;
using System.Windows.Input;
using DaltaTo.Wpf.Services.Interfaces;
using DaltaTo.Wpf.ViewModels.Common;

namespace DaltaTo.Wpf.ViewModels
{
    public class RdpConfigViewModel : ViewModelBase
    {
        private readonly IRegistryService _registryService;
        private readonly ISystemService _systemService;
        private readonly ILoggerService _logger;
        private readonly Action _closeAction;
        private readonly Action _onStatusChanged;

        private bool _isRdpEnabled;

        public RdpConfigViewModel(
            IRegistryService registryService,
            ISystemService systemService,
            ILoggerService logger,
            Action closeAction,
            Action onStatusChanged)
        {
            _registryService = registryService;
            _systemService = systemService;
            _logger = logger;
            _closeAction = closeAction;
            _onStatusChanged = onStatusChanged;

            _isRdpEnabled = _registryService.IsRdpEnabled();

            ApplyCommand = new AsyncRelayCommand(ApplyAsync);
            CloseCommand = new RelayCommand(() => _closeAction?.Invoke());
        }

        public bool IsRdpEnabled
        {
            get => _isRdpEnabled;
            set => SetField(ref _isRdpEnabled, value);
        }

        public ICommand ApplyCommand { get; }
        public ICommand CloseCommand { get; }

        private async Task ApplyAsync()
        {
            var enable = IsRdpEnabled;
            _logger.LogSystem($"{(enable ? "Enabling" : "Disabling")} Remote Desktop...");

            // The registry setting allows or denies connections; the firewall group opens or
            // closes the port to match.
            _registryService.SetRdpEnabled(enable);
            var success = await _systemService.RunProcessAsync("netsh", $"advfirewall firewall set rule group=\"remote desktop\" new enable={(enable ? "Yes" : "No")}");

            if (success)
            {
                _logger.LogInfo($"Remote Desktop {(enable ? "enabled" : "disabled")}.");
            }
            else
            {
                _logger.LogError("Remote Desktop setting saved, but the firewall rules could not be updated.");
            }

            _onStatusChanged?.Invoke();
            _closeAction?.Invoke();
        }
    }
}
