namespace DaltaTo.Wpf.Services.Interfaces
{
    public interface IBrandingService
    {
    }
}
