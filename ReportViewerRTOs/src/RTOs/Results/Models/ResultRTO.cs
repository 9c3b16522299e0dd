using System.Collections.Generic;
using System.Linq;
using ReportViewerRTOs.Enums;
using ReportViewerRTOs.Structs;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs.Results.Models
{
    /// <summary>
    /// Tags 1 to 8 below are the protobuf wire keys. Renumbering or reusing one breaks reading
    /// workspaces saved earlier.
    /// </summary>
    [ProtoContract]
    public class ResultRTO : AbstractResultRTO
    {
        /// <summary>
        /// protobuf-net uses this constructor when loading, so the defaults set by the public
        /// constructor are not applied here.
        /// </summary>
        private ResultRTO()
        {
            //Only need for serialization.
        }

        /// <summary>
        /// Strings start empty rather than null so the Has* checks and string joins work on a new
        /// result.
        /// </summary>
        public ResultRTO(string name) : base(name)
        {
            PhysicalQuantity = new PhysicalQuantityRTO(); 
            Formula = string.Empty;
            SubstitutedFormula = string.Empty;
            SearchKey = string.Empty;
            SearchOperator = string.Empty;
            // With this format 1.23456 shows as "1.235" and 2.5 as "2.5", because trailing zeros
            // after the point are dropped.
            NumberFormat = "0.###";
            // A new result counts as Ok until a check changes it.
            ResultStatus = ResultStatus.Ok;
        }

        /// <summary>
        /// Add additional info from qa results paragraph to result
        /// </summary>
        [ProtoMember(1)]
        public List<string> InfoTextField { get; set; } 
        /// <summary>
        /// contains min, typ, max physical quantities
        /// </summary>
        [ProtoMember(2)]
        public PhysicalQuantityRTO PhysicalQuantity { get; set; }
        

       
        /// <summary>
        /// Result Formula
        /// </summary>
        [ProtoMember(3)]
        public string Formula { get; set; }

        /// <summary>
        /// the substituted result formula for display
        /// </summary>
        [ProtoMember(4)]
        public string SubstitutedFormula { get; set; }

        /// <summary>
        /// returns true if a Formula exists otherwise false
        /// </summary>
        public bool HasFormula
        {
            get
            {
                // An empty formula counts the same as none.
                return !string.IsNullOrEmpty(Formula); 
            }
        }
        /// <summary>
        /// returns true if a SubstitutedFormula exists otherwise false
        /// </summary>
        public bool HasSubstitutedFormula
        {
            get
            {
                return !string.IsNullOrEmpty(SubstitutedFormula);
            }
        }

        /// <summary>
        /// Min Typ Max
        /// </summary>
        [ProtoMember(5)]
        public string MinTypMax { get; set; }
        /// <summary>
        /// Search Key
        /// </summary>
        [ProtoMember(6)]
        public string SearchKey { get; set; }
        /// <summary>
        /// SearchOperator
        /// </summary>
        [ProtoMember(7)]
        public string SearchOperator { get; set; }
        /// <summary>
        /// returns true if SearchKey and Operator are set otherwise false
        /// </summary>
        public override bool HasSearchParameter
        {
            // All three values must be non-empty. The constructor leaves MinTypMax unset, so a new
            // result reports false until MinTypMax is assigned.
            get { return !string.IsNullOrEmpty(SearchKey) && !string.IsNullOrEmpty(SearchOperator) && !string.IsNullOrEmpty(MinTypMax); }
        }

        /// <summary>
        /// Used for the QA Results excel
        /// </summary>
        public string InfoText => string.Join(System.Environment.NewLine, InfoTextField ?? Enumerable.Empty<string>());


        /// <summary>
        /// number format, e.g. "0.##"
        /// </summary>
        [ProtoMember(8)]
        public string NumberFormat { get; set; }

        /// <summary>
        /// Relies on PhysicalQuantity being non-null. The public constructor guarantees this, but
        /// loading may not.
        /// </summary>
        public override string ToString()
        {
            return "Result " + Name + " = " + PhysicalQuantity.ToString();
        }
    }
}
