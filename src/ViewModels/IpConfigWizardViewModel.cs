/*
 * Drives a three-step static IP wizard. CurrentStep 0 picks a network series, 1 picks a subnet
 * within it, and 2 edits the address. The select commands receive the clicked item as their
 * parameter, store it and advance the step. Back steps down without going below 0. Editing the
 * address recomputes IsIpValid, which enables the apply command. Applying passes the trimmed
 * address with the chosen subnet's gateway and netmask to the network service, then either closes
 * the dialog or shows a failure message.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using DaltaTo.Wpf.Models;
using DaltaTo.Wpf.Services.Interfaces;
using DaltaTo.Wpf.ViewModels.Common;

namespace DaltaTo.Wpf.ViewModels
{
    public class IpConfigWizardViewModel : ViewModelBase
    {
        private readonly INetworkService _networkService;
        private readonly ILoggerService _logger;
        private readonly Action _closeAction;
        private readonly Action _onStatusChanged;

        /// <summary>
        /// Step index, 0 to 2, that the view uses to pick the page to show.
        /// </summary>
        private int _currentStep;
        private NetworkSeries? _selectedSeries;
        private SubnetOption? _selectedSubnet;
        private string _ipAddress = string.Empty;
        private bool _isIpValid;
        private string? _statusMessage;

        public IpConfigWizardViewModel(
            INetworkService networkService,
            ILoggerService logger,
            Action closeAction,
            Action onStatusChanged)
        {
            _networkService = networkService;
            _logger = logger;
            _closeAction = closeAction;
            _onStatusChanged = onStatusChanged;

            // The series list is fetched once, at construction.
            AvailableSeries = _networkService.GetSupportedSeries();

            SelectSeriesCommand = new RelayCommand(param =>
            {
                if (param is NetworkSeries series)
                {
                    SelectedSeries = series;
                    CurrentStep = 1;
                }
            });

            SelectSubnetCommand = new RelayCommand(param =>
            {
                if (param is SubnetOption subnet)
                {
                    SelectedSubnet = subnet;
                    IpAddress = subnet.Gateway.Substring(0, subnet.Gateway.LastIndexOf('.') + 1);
                    CurrentStep = 2;
                }
            });

            BackCommand = new RelayCommand(() =>
            {
                if (CurrentStep > 0)
                {
                    CurrentStep--;
                }
            });

            // Can-execute reads IsIpValid, which the IpAddress setter keeps in step with the text.
            ApplyIpCommand = new AsyncRelayCommand(ApplyIpAsync, () => IsIpValid);
            CloseCommand = new RelayCommand(() => _closeAction?.Invoke());
        }

        public List<NetworkSeries> AvailableSeries { get; }

        public int CurrentStep
        {
            get => _currentStep;
            set => SetField(ref _currentStep, value);
        }

        public NetworkSeries? SelectedSeries
        {
            get => _selectedSeries;
            set => SetField(ref _selectedSeries, value);
        }

        public SubnetOption? SelectedSubnet
        {
            get => _selectedSubnet;
            set => SetField(ref _selectedSubnet, value);
        }

        public string IpAddress
        {
            get => _ipAddress;
            set
            {
                if (SetField(ref _ipAddress, value))
                {
                    // Revalidated only when SetField reports a change.
                    IsIpValid = _networkService.IsValidIpv4(value);
                }
            }
        }

        public bool IsIpValid
        {
            get => _isIpValid;
            set => SetField(ref _isIpValid, value);
        }

        public string? StatusMessage
        {
            get => _statusMessage;
            set => SetField(ref _statusMessage, value);
        }

        public ICommand SelectSeriesCommand { get; }
        public ICommand SelectSubnetCommand { get; }
        public ICommand BackCommand { get; }
        public ICommand ApplyIpCommand { get; }
        public ICommand CloseCommand { get; }

        private async Task ApplyIpAsync()
        {
            // Guards direct execution without a chosen subnet or a valid address.
            if (SelectedSubnet == null || !IsIpValid)
            {
                return;
            }

            StatusMessage = "Applying network configuration...";
            var success = await _networkService.ApplyStaticIpAsync(IpAddress.Trim(), SelectedSubnet.Gateway, SelectedSubnet.Netmask);
            if (success)
            {
                _onStatusChanged?.Invoke();
                _closeAction?.Invoke();
            }
            else
            {
                // On failure the wizard stays open with this message, so the user can edit and
                // retry.
                StatusMessage = "Failed to apply network configuration. Check log for details.";
            }
        }
    }
}
