/*
 * Window for RDP settings. It binds to an RdpConfigViewModel, passes its own Close as the close
 * callback, and lets a left mouse press anywhere drag the window.
 */
using System;
using System.Windows;
using System.Windows.Input;
using DaltaTo.Wpf.Services.Interfaces;
using DaltaTo.Wpf.ViewModels;

namespace DaltaTo.Wpf.Views
{
    public partial class RdpConfigDialog : Window
    {
        public RdpConfigDialog(
            IRegistryService registryService,
            ISystemService systemService,
            ILoggerService logger,
            Action onStatusChanged)
        {
            InitializeComponent();
            DataContext = new RdpConfigViewModel(registryService, systemService, logger, () => Close(), onStatusChanged);

            this.MouseDown += (s, e) =>
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    // DragMove throws unless the left button is pressed, so the state is checked
                    // first.
                    DragMove();
                }
            };
        }
    }
}
