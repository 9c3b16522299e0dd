/*
 * Returns every value of ProtectionEnum or DiagnosisEnum in a new list, in the order of their
 * underlying values, as Enum.GetValues returns them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.Common.ExtensionMethods
{
    public static class EnumExtensions
    {
        public static List<ProtectionEnum> GetProtectionEnumAsList()
        {
            return Enum.GetValues(typeof(ProtectionEnum)).Cast<ProtectionEnum>().ToList();
        }

        public static List<DiagnosisEnum> GetDiagnosisEnumAsList()
        {
            return Enum.GetValues(typeof(DiagnosisEnum)).Cast<DiagnosisEnum>().ToList();
        }
    }
}
