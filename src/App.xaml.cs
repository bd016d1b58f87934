/*
 * Shows a message box with the message and stack trace for any exception that reaches the UI
 * dispatcher or the app domain unhandled. At startup, if the current Windows identity is not in
 * the built-in Administrators role, the app relaunches its own executable with the "runas" verb.
 * It then shuts down this instance, so the elevated copy carries on alone.
 */
using System;
using System.Windows;

namespace DaltaTo.Wpf;

public partial class App : Application
{
    public App()
    {
        // The dispatcher event covers exceptions thrown on the UI thread. The AppDomain event
        // covers any thread, but it has no Handled flag, so it can only report the error.
        DispatcherUnhandledException += App_DispatcherUnhandledException;
        AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
    }

    private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
    {
        MessageBox.Show($"Application Error:\n{e.Exception.Message}\n\n{e.Exception.StackTrace}", "DaltaTo Error", MessageBoxButton.OK, MessageBoxImage.Error);
        // Marking the exception handled keeps the application running after the message box
        // instead of terminating.
        e.Handled = true;
    }

    private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        // ExceptionObject is typed as object, so a thrown value that is not an Exception is not
        // shown.
        if (e.ExceptionObject is Exception ex)
        {
            MessageBox.Show($"Fatal Error:\n{ex.Message}\n\n{ex.StackTrace}", "DaltaTo Fatal Error", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }

    protected override void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);

        // Check and elevate administrative privileges
        if (!IsAdministrator())
        {
            try
            {
                // Prefers Environment.ProcessPath, then the main module's file name, and only then
                // a fixed file name, so the relaunch targets the running executable whenever
                // either lookup succeeds.
                string exePath = Environment.ProcessPath ?? System.Diagnostics.Process.GetCurrentProcess().MainModule?.FileName ?? "LorbeRix.exe";
                var startInfo = new System.Diagnostics.ProcessStartInfo
                {
                    UseShellExecute = true,
                    WorkingDirectory = Environment.CurrentDirectory,
                    FileName = exePath,
                    Verb = "runas"
                };
                System.Diagnostics.Process.Start(startInfo);
                // Reached only if Process.Start returned without throwing; when it throws, the
                // catch leaves this non-elevated instance running.
                Shutdown();
            }
            catch
            {
                // Elevation cancelled by user.
            }
        }
    }

    /// <summary>
    /// Any failure while querying the identity counts as "not administrator", so OnStartup will try
    /// to elevate.
    /// </summary>
    private static bool IsAdministrator()
    {
        try
        {
            using var identity = System.Security.Principal.WindowsIdentity.GetCurrent();
            var principal = new System.Security.Principal.WindowsPrincipal(identity);
            return principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
        }
        catch
        {
            return false;
        }
    }
}
