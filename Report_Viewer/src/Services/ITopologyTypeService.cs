/*
 * Looks up topology type data by topology. It lists the product sub-categories needed, and checks
 * whether a topology accepts a given load type.
 */
using System.Collections.Generic;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.Services
{
    public interface ITopologyTypeService
    {
        IEnumerable<ProductCategoryInfo> AllNeededSubCategories { get; }
        TopologyTypeDTO this[Topology topology] { get; }
        bool TopologySupportsLoadType(Topology topology, LoadType loadType);
    }
}
