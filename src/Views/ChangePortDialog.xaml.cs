/*
 * Window for changing the RDP port. It binds to a ChangePortViewModel, passing its own Close as
 * the close callback, and lets the user drag the window by pressing the left mouse button anywhere
 * on it.
 */
using System;
using System.Windows;
using System.Windows.Input;
using DaltaTo.Wpf.Services.Interfaces;
using DaltaTo.Wpf.ViewModels;

namespace DaltaTo.Wpf.Views
{
    public partial class ChangePortDialog : Window
    {
        public ChangePortDialog(
            IRegistryService registryService,
            ISystemService systemService,
            ILoggerService logger,
            Action onStatusChanged)
        {
            InitializeComponent();
            DataContext = new ChangePortViewModel(registryService, systemService, logger, () => Close(), onStatusChanged);

            this.MouseDown += (s, e) =>
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    // DragMove throws unless the left button is down, hence the check before
                    // calling it.
                    DragMove();
                }
            };
        }
    }
}
