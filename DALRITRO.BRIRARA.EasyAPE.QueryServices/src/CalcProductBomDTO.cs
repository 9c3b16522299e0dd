/*
 * One bill-of-materials line: product name, id, category, price per item with its currency, and
 * how many items there are.
 */
using System;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class CalcProductBomDTO
    {
        public string Name { get; set; }
        public string ProductId { get; set; }
        public string CategoryName { get; set; }
        public double PricePerItem { get; set; }
        public string Currency { get; set; }

        /// <summary>
        /// Starts at 1 for the first item; after two IncreaseCount calls it is 3.
        /// </summary>
        public int Count { get; set; } = 1;

        public void IncreaseCount() => Count++;
    }
}
