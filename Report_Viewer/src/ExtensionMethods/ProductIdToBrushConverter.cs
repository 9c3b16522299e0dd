using System;
using System.Collections.Generic;
using System.Globalization;
using System.Numerics;
using System.Windows.Data;
using System.Windows.Media;

namespace Report_Viewer.Calculation.ExtensionMethods
{
    /// <summary>
    /// Gives each product id a stable background colour chosen from 11 brushes.
    /// </summary>
    public class ProductIdToBrushConverter : IValueConverter
    {
        /// <summary>
        /// Converts product Id (guid) to color brush 
        /// </summary>
        /// <param name="value">Id of product</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value.If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            var id = value as string;
            // If we are not given an id, then default to a white backgroud
            if (string.IsNullOrEmpty(id))
            {
                return Brushes.White;
            }
            // Keys 0 to 10 must match the range produced by the reduction below; adding a brush
            // means changing both 11s.
            var colorsDictionary = new Dictionary<BigInteger, Brush>
            {
                {new BigInteger(0),Brushes.LightCyan},
                {new BigInteger(1),Brushes.BurlyWood},
                {new BigInteger(2),Brushes.LightGreen},
                {new BigInteger(3),Brushes.LemonChiffon},
                {new BigInteger(4),Brushes.LightSalmon},
                {new BigInteger(5),Brushes.LightBlue},
                {new BigInteger(6),Brushes.LightSeaGreen},
                {new BigInteger(7),Brushes.LightYellow},
                {new BigInteger(8),Brushes.LightCoral},
                {new BigInteger(9),Brushes.LightPink},
                {new BigInteger(10),Brushes.LightGray},
            };
            Guid guidId;
            // Text that does not parse as a Guid leaves guidId empty, so it falls back to white.
            Guid.TryParse(id, out guidId);
            if (guidId == Guid.Empty)
            {
                return Brushes.White;
            }
            var guidValue = GuidToBigInteger(guidId);
            // The byte sum is at most 16 × 255 = 4080, so this loop reduces it to 0 to 10. For
            // example, 25 becomes 14 and then 3. The % 11 below leaves that result unchanged.
            while (guidValue > 10)
            {
                guidValue -= 11;
            }
            var color = guidValue % 11;
            return colorsDictionary[color];
        }

        /// <summary>
        /// Adds up the 16 bytes of the Guid. Ids with the same byte sum share a colour, because
        /// byte order does not matter.
        /// </summary>
        private static BigInteger GuidToBigInteger(Guid guid)
        {
            var bigVal = new BigInteger();
            // Grab the individual bytes from the guid:
            byte[] bigIntBytes = guid.ToByteArray();
            // Sum up each of its bytes:
            foreach (var byteValue in bigIntBytes)
            {
                bigVal += byteValue;
            }
            // Return the calculated value:
            return bigVal;
        }

        /// <summary>
        /// Unused in this implementation, NotSupportedException thrown.
        /// </summary>
        /// <param name="value">That value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value.If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // The converter is one-way; a two-way binding fails here.
            throw new NotSupportedException();
        }
    }
}
