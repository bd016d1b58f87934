using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace DaltaTo.Wpf.ViewModels.Common
{
    public class AsyncRelayCommand : ICommand
    {
        private readonly Func<Task> _execute;
        private readonly Func<bool>? _canExecute;

        public AsyncRelayCommand(Func<Task> execute, Func<bool>? canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        // WPF queries CanExecute again on input, so Apply follows the text as it changes.
        public event EventHandler? CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object? parameter) => _canExecute?.Invoke() ?? true;

        // async void, so that an exception reaches the dispatcher's unhandled-exception handler.
        public async void Execute(object? parameter) => await _execute();
    }
}
