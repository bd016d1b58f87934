namespace DaltaTo.Wpf.Services.Interfaces
{
    public interface ISettingsService
    {
    }
}
