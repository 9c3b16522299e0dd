/*
 * Looks up the stored description of each topology and answers which load types it supports. The
 * indexer guards the dictionary so unknown topologies raise ArgumentException, and
 * TopologySupportsLoadType goes through it before mapping the load type to the matching support
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.Services
{
    public class TopologyTypeService : ITopologyTypeService
    {
        /// <summary>
        /// The constructor keeps the same dictionary instance it receives, so later changes to that
        /// dictionary show here.
        /// </summary>
        private readonly Dictionary<Topology, TopologyTypeDTO> topologyTypes;
        public TopologyTypeService(Dictionary<Topology, TopologyTypeDTO> topologyTypes)
        {
            this.topologyTypes = topologyTypes;
        }

        public IEnumerable<ProductCategoryInfo> AllNeededSubCategories
        {
            // Evaluated anew on each enumeration; several DTOs sharing one sub-category yield it
            // only once.
            get { return topologyTypes.Values.Select(x => x.NeededSubCategory).Distinct(); }
        }

        public TopologyTypeDTO this[Topology topology]
        {
            get
            {
                if (!topologyTypes.ContainsKey(topology))
                {
                    throw new ArgumentException("Unknown topology: " + topology);
                }
                return topologyTypes[topology];
            }
        }

        public bool TopologySupportsLoadType(Topology topology, LoadType loadType)
        {
            var topologyDto = this[topology];
            switch (loadType)
            {
                case LoadType.Ohmic:
                    return topologyDto.IsSupportingOhmic;
                case LoadType.Bulb:
                    return topologyDto.IsSupportingBulb;
                case LoadType.Motor:
                    return topologyDto.IsSupportingMotor;
                case LoadType.Relais:
                    return topologyDto.IsSupportingRelais;
                case LoadType.Led:
                    return topologyDto.IsSupportingLed;
                case LoadType.Electronic:
                    return topologyDto.IsSupportingElectronic;
                case LoadType.Supply:
                    return topologyDto.IsSupportingSupply;
                case LoadType.Communication:
                    return topologyDto.IsSupportingCommunication;
                // Load types without a case here count as unsupported; an unknown topology never
                // reaches the switch because the indexer throws first.
                default:
                    return false;
            }
        }
    }
}
