/*
 * Lists the products that have no Zth curve. AllProductsHaveZthCurve is derived from that list, so
 * an empty list gives true.
 */
using System.Collections.Generic;
using System.Linq;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    public class ProductZthCurveDTO
    {
        public bool AllProductsHaveZthCurve
        {
            get { return !this.ProductsWithoutZthCurve.Any(); }
        }

        public IList<ProductInfo> ProductsWithoutZthCurve { get; set; } = new List<ProductInfo>();
    }
}
