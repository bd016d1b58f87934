/*
 * Backs the RDP port dialog. The text box starts with the port the registry service reports, and
 * each edit revalidates it to set or clear the error text. Applying writes the port to the
 * registry, adds an inbound TCP firewall rule for it and restarts the Remote Desktop service with
 * net stop/start. Afterwards it invokes the status-changed callback and then the close callback.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using DaltaTo.Wpf.Services.Interfaces;
using DaltaTo.Wpf.ViewModels.Common;

namespace DaltaTo.Wpf.ViewModels
{
    public class ChangePortViewModel : ViewModelBase
    {
        private readonly IRegistryService _registryService;
        private readonly ISystemService _systemService;
        private readonly ILoggerService _logger;
        private readonly Action _closeAction;
        private readonly Action _onStatusChanged;

        /// <summary>
        /// The "3389" default is replaced in the constructor by the registry value.
        /// </summary>
        private string _portText = "3389";
        private string? _errorMessage;

        public ChangePortViewModel(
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

            _portText = _registryService.GetRdpPort().ToString();

            // CanApplyPort serves as the command's can-execute predicate, and ApplyPortAsync
            // repeats the same range check itself before doing anything.
            ApplyPortCommand = new AsyncRelayCommand(ApplyPortAsync, CanApplyPort);
            CloseCommand = new RelayCommand(() => _closeAction?.Invoke());
        }

        public string PortText
        {
            get => _portText;
            set
            {
                // Validation runs only when SetField reports that the value changed.
                if (SetField(ref _portText, value))
                {
                    ValidatePort();
                }
            }
        }

        public string? ErrorMessage
        {
            get => _errorMessage;
            set => SetField(ref _errorMessage, value);
        }

        public ICommand ApplyPortCommand { get; }
        public ICommand CloseCommand { get; }

        private bool CanApplyPort()
        {
            // Surrounding spaces are ignored: " 8080 " parses to 8080 and passes, "0" and "70000"
            // fail the range, and non-numeric text fails TryParse.
            return int.TryParse(PortText.Trim(), out var port) && port >= 1 && port <= 65535;
        }

        private void ValidatePort()
        {
            if (CanApplyPort())
            {
                ErrorMessage = null;
            }
            else
            {
                ErrorMessage = "Please enter a valid port number (1-65535).";
            }
        }

        private async Task ApplyPortAsync()
        {
            if (!int.TryParse(PortText.Trim(), out var port) || port < 1 || port > 65535)
            {
                ErrorMessage = "Invalid port range.";
                return;
            }

            _logger.LogSystem($"Changing RDP listening port to {port}...");

            // The registry write comes first, so the service restart that follows starts listening
            // with the new port. The firewall rule name embeds the port, so each port gets its own
            // rule.
            _registryService.SetRdpPort(port);
            await _systemService.RunProcessAsync("netsh", $"advfirewall firewall add rule name=\"Custom RDP Port {port}\" dir=in action=allow protocol=TCP localport={port}");
            // The /y switch answers yes to net's prompt about stopping dependent services, so the
            // command does not wait for input.
            await _systemService.RunProcessAsync("net", "stop termservice /y");
            await _systemService.RunProcessAsync("net", "start termservice");

            _logger.LogInfo($"RDP Port successfully changed to {port} and service restarted.");
            // The caller's status refresh runs before the dialog closes.
            _onStatusChanged?.Invoke();
            _closeAction?.Invoke();
        }
    }
}
