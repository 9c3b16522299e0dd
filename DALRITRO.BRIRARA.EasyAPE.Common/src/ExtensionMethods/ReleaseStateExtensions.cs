/*
 * Returns every ReleaseState value in a new list, with none filtered out, in the order of their
 * underlying values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.Common.ExtensionMethods
{
    public static class ReleaseStateExtensions
    {
        public static List<ReleaseState> GetReleaseStatesAsList()
        {
            return Enum.GetValues(typeof(ReleaseState)).Cast<ReleaseState>().ToList();
        }
    }
}
