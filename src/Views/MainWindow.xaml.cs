/*
 * Main window that builds the services by hand, sharing one logger and one system service among
 * those that take them. It passes them all to MainViewModel, which becomes the binding source. Its
 * buttons and the view model's wizard request open modal dialogs owned by this window. Each dialog
 * gets RefreshStatus as its status-changed callback, so the main view updates after a dialog
 * applies a change.
 */
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using DaltaTo.Wpf.Services.Implementations;
using DaltaTo.Wpf.Services.Interfaces;
using DaltaTo.Wpf.ViewModels;

namespace DaltaTo.Wpf.Views;

public partial class MainWindow : Window
{
    private readonly MainViewModel _viewModel;
    private readonly ISystemService _systemService;
    private readonly IRegistryService _registryService;
    private readonly INetworkService _networkService;
    private readonly IHardwareService _hardwareService;
    private readonly ISecurityService _securityService;
    private readonly IOptimizeService _optimizeService;
    private readonly IToolService _toolService;
    private readonly ISettingsService _settingsService;
    private readonly IBrandingService _brandingService;
    private readonly ILoggerService _logger;

    public MainWindow()
    {
        InitializeComponent();

        // The logger is created first because the system service and most other services take it
        // in their constructors.
        _logger = new LoggerService();
        _systemService = new SystemService(_logger);
        _registryService = new RegistryService();
        _networkService = new NetworkService(_systemService, _logger);
        _hardwareService = new HardwareService();
        _securityService = new SecurityService(_systemService, _logger);
        _optimizeService = new OptimizeService(_systemService, _logger);
        _toolService = new ToolService(_systemService, _logger);
        _settingsService = new SettingsService(_systemService, _logger);
        _brandingService = new BrandingService();

        _viewModel = new MainViewModel(_systemService, _registryService, _networkService, _hardwareService, _securityService, _optimizeService, _toolService, _settingsService, _brandingService, _logger);
        DataContext = _viewModel;

        ((INotifyCollectionChanged)lstLogs.Items).CollectionChanged += (s, e) => {
            if (lstLogs.Items.Count > 0) {
                lstLogs.ScrollIntoView(lstLogs.Items[lstLogs.Items.Count - 1]);
            }
        };

        _viewModel.RequestOpenIpWizard += () => {
            // Dispatcher.Invoke runs the dialog on the UI thread even when the event is raised
            // from another thread. ShowDialog blocks until the wizard closes.
            Dispatcher.Invoke(() => {
                var dlg = new IpConfigWizardDialog(_networkService, _logger, _viewModel.RefreshStatus);
                // Setting Owner keeps the modal dialog above the main window and ties it to the
                // main window's lifetime.
                dlg.Owner = this;
                dlg.ShowDialog();
            });
        };
    }

    private void BtnRdpConfig_Click(object sender, RoutedEventArgs e)
    {
        var dlg = new RdpConfigDialog(_registryService, _systemService, _logger, _viewModel.RefreshStatus);
        dlg.Owner = this;
        dlg.ShowDialog();
    }

    private void BtnChangePort_Click(object sender, RoutedEventArgs e)
    {
        var dlg = new ChangePortDialog(_registryService, _systemService, _logger, _viewModel.RefreshStatus);
        dlg.Owner = this;
        dlg.ShowDialog();
    }

    private void BtnIpConfig_Click(object sender, RoutedEventArgs e)
    {
        var dlg = new IpConfigWizardDialog(_networkService, _logger, _viewModel.RefreshStatus);
        dlg.Owner = this;
        dlg.ShowDialog();
    }
}
