/*
 * Carries a complete calc product for the report viewer. It holds identity, assigned load list
 * items and sub-products, product and channel parameters, global variable values and errors.
 * Collections start empty so callers can add without null checks. Errors collect through the
 * AddError overloads and are read by HasErrors and ErrorMessages. Protobuf numbers do not follow
 * declaration order; the numbers define the stored layout, so they must not be changed or reused.
 */
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ProtoBuf;
using ReportViewerRTOs.Structs;

namespace ReportViewerRTOs.RTOs
{
    /// <summary>
    /// DTO used by ReportViewer to display a complete CalcProduct object
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class CalcProductRTO
    {
        [ProtoMember(5)]
        public List<AssignedLoadListItemRTO> AssignedLoadlistItems { get; set; } = new List<AssignedLoadListItemRTO>();

        [ProtoMember(6)]
        public List<CalcSubProductInfoRTO> AssignedSubProducts { get; set; } = new List<CalcSubProductInfoRTO>();

        [ProtoMember(7)]
        public ProductParameterRTO ProductParameter { get; set; } = new ProductParameterRTO();

        [ProtoMember(8)]
        public List<ChannelDefinitionRTO> ChannelWiringChannelDefinitions { get; set; } = new List<ChannelDefinitionRTO>();

        public CalcProductRTO()
        {
        }

        [ProtoMember(1)]
        public string Id { get; set; }

        [ProtoMember(2)]
        public string Name { get; set; }

        [ProtoMember(3)]
        public ProductInfoRTO ProductInfo { get; set; }

        [ProtoMember(9)]
        public List<Error> Errors { get; set; } = new List<Error>();
        
        [ProtoMember(4)]
        public int ChannelWiringParallelProducts { get; set; }

        [ProtoMember(10)]
        public List<GlobalVariableValueRTO> GlobalVariableValues { get; set; } = new List<GlobalVariableValueRTO>();

        [ProtoMember(11)] public List<CalcParameterValueRTO> ProductParameters { get; set; } = new List<CalcParameterValueRTO>();

        /// <summary>
        /// Keyed by an int, with each entry holding its own list, so a list must exist under a new
        /// key before values are added to it.
        /// </summary>
        [ProtoMember(12)]
        public Dictionary<int, List<CalcParameterValueRTO>> ChannelParameters { get; set; } = new Dictionary<int, List<CalcParameterValueRTO>>();

        public bool HasErrors => Errors.Count > 0;

        public void AddError(Exception exception)
        {
            var error = new Error(exception);
            Errors.Add(error);
        }

        public void AddError(string errorText)
        {
            var error = new Error(errorText);
            Errors.Add(error);
        }

        /// <summary>
        /// Evaluated lazily on each enumeration, so it includes errors added after the property was
        /// read.
        /// </summary>
        public IEnumerable<string> ErrorMessages => Errors.Select(x => x.Message);

        /// <summary>
        /// Only Message is serialized. A deserialized Error therefore has a null Exception and
        /// HasException false, even if it was built from an exception.
        /// </summary>
        [Serializable]
        [ProtoContract]
        public class Error
        {
            public Error()
            {
            }

            public Error(string errorText)
            {
                Message = errorText;
            }

            /// <summary>
            /// Copies the message for serialization and keeps the exception in memory only; a null
            /// exception throws when its Message is read.
            /// </summary>
            public Error(Exception exception)
            {
                Message = exception.Message;
                Exception = exception;
            }

            /// <summary>
            /// Important to exlude exception from serializatoin we want to export source and not exception even if the sourec is 
            /// throwing exception
            /// </summary>
            [XmlIgnore]
            [ProtoIgnore]
            public Exception Exception { get; set; }

            public bool HasException => Exception != null;

            [ProtoMember(1)]
            public string Message { get; set; }
        }
    }
}
