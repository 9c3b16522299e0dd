/*
 * Master data of a calculation project: its identity, workspace, customer, module, platform and
 * OEM, the sample and production milestone dates, and a quantity.
 */
using System;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class CalcProjectMasterDataDTO
    {
        public string Name { get; set; }
        public string Id { get; set; }
        public string WorkspaceId { get; set; }
        public CustomerListDTO Customer { get; set; }
        public string Module { get; set; }
        public string Platform { get; set; }
        public string Oem { get; set; }
        public DateTime EngineeringSample { get; set; }
        public DateTime QualifiedSample { get; set; }
        public DateTime StartOfProduction { get; set; }
        /// <summary>
        /// Only this date is nullable, so a project can lack an end of production, while the other
        /// dates always hold a value, the default DateTime if never set.
        /// </summary>
        public DateTime? EndOfProduction { get; set; }
        public int Quantity { get; set; }
    }
}
