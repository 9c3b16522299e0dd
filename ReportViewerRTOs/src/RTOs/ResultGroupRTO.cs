/*
 * Groups result objects under a name and a ResultGroupLevel, serializing the level, name and
 * result list as protobuf members 4, 2 and 3. Results are appended one at a time through Add or
 * replaced wholesale through the Results setter; both act on the same backing list that the search
 * filter and ToString read.
 */
using ProtoBuf;
using ReportViewerRTOs.Enums;
using ReportViewerRTOs.RTOs.Results.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ReportViewerRTOs.RTOs
{
    [ProtoContract]
#pragma warning disable S3875 // "operator==" should not be overloaded on reference types
    public class ResultGroupRTO
#pragma warning restore S3875 // "operator==" should not be overloaded on reference types
    {
        /// <summary>
        /// A public field rather than a property, yet still serialized as member 4.
        /// </summary>
        [ProtoMember(4)]
        public ResultGroupLevel ResultGroupLevel;
        private List<AbstractResultRTO> results = new List<AbstractResultRTO>();

        /// <summary>
        /// Leaves Name null and ResultGroupLevel at its default value.
        /// </summary>
        private ResultGroupRTO() { }

        public ResultGroupRTO(string name, ResultGroupLevel resultGroupLevel)
        {
            Name = name;
            ResultGroupLevel = resultGroupLevel;
        }

        /// <summary>
        /// Maps true to Product and false to Channel, so any other level cannot be expressed
        /// through this constructor.
        /// </summary>
        [Obsolete("TODO HL: Remove. Replace with use of ResultGroupLevel.")]
        public ResultGroupRTO(string name, bool isProductResult) :
            this(name, isProductResult ? ResultGroupLevel.Product : ResultGroupLevel.Channel) { }


        [Obsolete("TODO HL: Remove. Replace with use of ResultGroupLevel.")]
        public bool IsProductResult => ResultGroupLevel == ResultGroupLevel.Product;

        [ProtoMember(2)]
        public string Name { get; set; }

        /// <summary>
        /// The setter replaces the backing list itself; assigning null makes Add, the filter and
        /// ToString throw.
        /// </summary>
        [ProtoMember(3)]
        public List<AbstractResultRTO> Results { get => results; set => results = value; }

        public void Add(AbstractResultRTO result)
        {
            results.Add(result);
        }
        
        public IEnumerable<AbstractResultRTO> GetResultsWithSearchCriterion()
        {
            // The filter is deferred, so it runs on enumeration and also sees results added after
            // this call.
            return Results.Where(x => x.HasSearchParameter);
        }

        public override string ToString()
        {
            // For a group named Power holding results A and B this gives "ResultGroup Power (2):
            // A, B".
            return $"ResultGroup {Name} ({results.Count}): {(string.Join(", ", results.Select(x => x.Name)))}";
        }
    }
}
