using System.Collections.ObjectModel;

namespace DaltaTo.Wpf.Services.Interfaces
{
    public interface ILoggerService
    {
        ObservableCollection<string> Logs { get; }

        void LogInfo(string message);
        void LogSystem(string message);
        void LogError(string message);
    }
}
