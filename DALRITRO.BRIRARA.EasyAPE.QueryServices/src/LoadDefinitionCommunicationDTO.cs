/*
 * Describes a communication load: the base type is set to LoadType.Communication, Baudrate starts
 * at zero in "Bd" and the Type text defaults to "CAN".
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class LoadDefinitionCommunicationDTO : LoadDefinitionDTO
    {
        public LoadDefinitionCommunicationDTO()
            : base(LoadType.Communication)
        {
        }

        public PhysicalQuantity Baudrate
        {
            get; set;
        } = new PhysicalQuantity(0, "Bd");

        public string Type
        {
            get; set;
        } = "CAN";
    }
}
