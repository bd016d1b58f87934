using System.Threading.Tasks;

namespace DaltaTo.Wpf.Services.Interfaces
{
    public interface ISystemService
    {
        /// <summary>
        /// Runs a program with no window and returns true when it exits with code 0.
        /// </summary>
        Task<bool> RunProcessAsync(string fileName, string arguments);
    }
}
