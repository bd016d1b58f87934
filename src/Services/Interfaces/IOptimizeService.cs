namespace DaltaTo.Wpf.Services.Interfaces
{
    public interface IOptimizeService
    {
    }
}
