/*
 * Holds one series of simulation values with a name and unit, optionally tied to a product and a
 * monitoring channel. Node names and numbers come from a semicolon-separated string parsed by
 * extractCompoundProperties.
 */
using System.Collections.Generic;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices
{
    public class SimulationResultDTO
    {
        public SimulationResultDTO(string name, string unit) {
            Name = name;
            Unit = unit;
            // Both constructors start Values as an empty list.
            Values = new List<double>();
        }

        public SimulationResultDTO(string product, string channel, string name, string unit) {
            Product = product;
            MonitoringChannel = channel;
            Name = name;
            Unit = unit;
            Values = new List<double>();
        }

        public string Name { get; set; }
        public string Unit { get; set; }
        public string Product { get; set; }
        public string MonitoringChannel { get; set; }

        public string MonitoringNodeName { get; set; }
        public string DrvNodeName { get; set; }
        public int DrvNode { get; set; }
        public int MonitoringNode { get; set; }

        public string BasicName { get; set; }
        public List<double> Values { get; set; }

        public void extractCompoundProperties(string compoundString)
        {
            // Needs at least six fields in this order: basic name, MonitoringNodeName,
            // DrvNodeName, MonitoringNode, DrvNode, unit; fewer fields throw
            // IndexOutOfRangeException, and non-integer node fields throw FormatException.
            string[] param = compoundString.Split(';');

            BasicName = param[0];
            MonitoringNodeName = param[1];
            DrvNodeName = param[2];
            MonitoringNode = int.Parse(param[3]);
            DrvNode = int.Parse(param[4]);
            // Replaces any unit given to the constructor.
            Unit = param[5];
        }
    }
}
