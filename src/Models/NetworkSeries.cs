using System.Collections.Generic;

namespace DaltaTo.Wpf.Models
{
    public class NetworkSeries
    {
        public string Name { get; set; } = string.Empty;
        public List<SubnetOption> Subnets { get; set; } = new();
    }
}
