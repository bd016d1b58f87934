/*
 * Window for the IP wizard. It binds to an IpConfigWizardViewModel with its own Close as the close
 * callback, and a left mouse press anywhere drags the window.
 */
using System;
using System.Windows;
using System.Windows.Input;
using DaltaTo.Wpf.Services.Interfaces;
using DaltaTo.Wpf.ViewModels;

namespace DaltaTo.Wpf.Views
{
    public partial class IpConfigWizardDialog : Window
    {
        public IpConfigWizardDialog(
            INetworkService networkService,
            ILoggerService logger,
            Action onStatusChanged)
        {
            InitializeComponent();
            DataContext = new IpConfigWizardViewModel(networkService, logger, () => Close(), onStatusChanged);

            this.MouseDown += (s, e) =>
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    // DragMove needs the left button held, which the check above ensures.
                    DragMove();
                }
            };
        }
    }
}
