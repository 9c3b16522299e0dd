/*
 * Plain record naming a parameter by key, with its display name, unit and symbol text.
 */
using System;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class ParameterDTO
    {
        public string Key { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public string Symbol { get; set; }
    }
}
