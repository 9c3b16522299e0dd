/*
 * A Result with no added members, set apart only by its type.
 */
using System.Xml.Serialization;

namespace Report_Viewer.Calculation.ProductCalculation.Results.Models
{
    [XmlInclude(typeof(Result))]
    public class Search : Result
    {
        public Search(string name) : base(name)
        {
        }
    }
}
