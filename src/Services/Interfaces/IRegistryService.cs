namespace DaltaTo.Wpf.Services.Interfaces
{
    public interface IRegistryService
    {
        int GetRdpPort();
        void SetRdpPort(int port);
        bool IsRdpEnabled();
        void SetRdpEnabled(bool enabled);
    }
}
