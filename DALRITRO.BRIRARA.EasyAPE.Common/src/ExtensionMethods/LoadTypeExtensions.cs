using System;
using System.Collections.Generic;
using System.Linq;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.Common.ExtensionMethods
{
    public static class LoadTypeExtensions
    {
        /// <summary>
        /// None is left out so it cannot be offered as a choice.
        /// </summary>
        public static List<LoadType> GetLoadTypesAsList()
        {
            return Enum.GetValues(typeof(LoadType)).Cast<LoadType>().Where(x => x != LoadType.None).ToList();
        }
    }
}
