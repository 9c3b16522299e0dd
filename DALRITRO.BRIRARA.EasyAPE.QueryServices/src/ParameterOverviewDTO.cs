/*
 * Summarises one parameter's id, naming, unit, symbol and filter and visibility flags. Equality
 * and hashing use Id alone, so two instances with the same Id are equal in sets and dictionaries
 * whatever their other fields hold.
 */
using System.Collections.Generic;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [System.Serializable]
    public class ParameterOverviewDTO : System.IEquatable<ParameterOverviewDTO>
    {
        public string Id { get; set; }

        public string Alias { get; set; }

        public ParameterType ParameterType { get; set; }

        public string Description { get; set; }

        public string Name { get; set; }

        public string Unit { get; set; }

        public string Symbol { get; set; }

        public string Key { get; set; }
        public bool IsFilterable { get; set; }
        public bool IsVisible { get; set; }
        public bool IsActiveVersion { get; set; }

        public bool Equals(ParameterOverviewDTO other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // String equality here is ordinal, and two null Ids count as equal.
            return Id == other.Id;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // Requires the exact same runtime type, so a subclass instance never equals a base
            // instance through this overload. The typed Equals above does not check the type.
            if (obj.GetType() != this.GetType())
                return false;
            return Equals((ParameterOverviewDTO) obj);
        }

        public override int GetHashCode()
        {
            // A null Id hashes to 0, which agrees with null Ids comparing equal.
            return Id?.GetHashCode() ?? 0;
        }

        public List<string> Selections = new List<string>();
    }
}
