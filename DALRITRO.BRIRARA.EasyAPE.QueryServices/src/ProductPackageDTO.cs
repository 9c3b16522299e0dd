/*
 * An immutable package description: a name and five measurements, all set once by the constructor.
 */
using System;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class ProductPackageDTO
    {
        public ProductPackageDTO(string name, double length, double width, double height, double boardspace, double pitch)
        {
            this.Name = name;
            this.Length = length;
            this.Width = width;
            this.Height = height;
            this.Boardspace = boardspace;
            this.Pitch = pitch;
        }

        /// <summary>
        /// These are get-only auto properties, so no value changes after construction, and the
        /// class has no parameterless constructor.
        /// </summary>
        public string Name
        {
            get;
        }

        public double Length
        {
            get;
        }

        public double Width
        {
            get;
        }

        public double Height
        {
            get;
        }

        public double Boardspace
        {
            get;
        }

        public double Pitch
        {
            get;
        }
    }
}
