using System;
using System.Collections.ObjectModel;
using DaltaTo.Wpf.Services.Interfaces;

namespace DaltaTo.Wpf.Services.Implementations
{
    public class LoggerService : ILoggerService
    {
        public ObservableCollection<string> Logs { get; } = new();

        public void LogInfo(string message) => Add("INFO", message);

        public void LogSystem(string message) => Add("SYSTEM", message);

        public void LogError(string message) => Add("ERROR", message);

        private void Add(string level, string message)
        {
            Logs.Add($"[{DateTime.Now:HH:mm:ss}] [{level}] {message}");
        }
    }
}
