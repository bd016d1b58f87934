namespace DaltaTo.Wpf.Models
{
    public class SubnetOption
    {
        public string Gateway { get; set; } = string.Empty;
        public string Netmask { get; set; } = string.Empty;
    }
}
