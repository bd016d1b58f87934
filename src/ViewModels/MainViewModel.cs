using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using DaltaTo.Wpf.Services.Interfaces;
using DaltaTo.Wpf.ViewModels.Common;

namespace DaltaTo.Wpf.ViewModels
{
    public class MainViewModel : ViewModelBase
    {
        private readonly IRegistryService _registryService;
        private readonly INetworkService _networkService;

        private string _rdpStatus = string.Empty;
        private int _rdpPort;
        private string _ipAddress = string.Empty;

        public MainViewModel(
            ISystemService systemService,
            IRegistryService registryService,
            INetworkService networkService,
            IHardwareService hardwareService,
            ISecurityService securityService,
            IOptimizeService optimizeService,
            IToolService toolService,
            ISettingsService settingsService,
            IBrandingService brandingService,
            ILoggerService logger)
        {
            _registryService = registryService;
            _networkService = networkService;
            Logs = logger.Logs;

            OpenIpWizardCommand = new RelayCommand(() => RequestOpenIpWizard?.Invoke());

            RefreshStatus();
        }

        /// <summary>
        /// Raised when the IP address in the status is clicked; MainWindow opens the IP wizard.
        /// </summary>
        public event Action? RequestOpenIpWizard;

        public ObservableCollection<string> Logs { get; }

        public string RdpStatus
        {
            get => _rdpStatus;
            set => SetField(ref _rdpStatus, value);
        }

        public int RdpPort
        {
            get => _rdpPort;
            set => SetField(ref _rdpPort, value);
        }

        public string IpAddress
        {
            get => _ipAddress;
            set => SetField(ref _ipAddress, value);
        }

        public ICommand OpenIpWizardCommand { get; }

        public void RefreshStatus()
        {
            RdpStatus = _registryService.IsRdpEnabled() ? "Enabled" : "Disabled";
            RdpPort = _registryService.GetRdpPort();
            IpAddress = _networkService.GetCurrentIpAddress();
        }
    }
}
