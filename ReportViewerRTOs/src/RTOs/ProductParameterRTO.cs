/*
 * Represents a product's parameters for reporting on top of AbstractParameterRTO; only ProductInfo
 * and NumberOfChannels are serialized here, and Name and ProductId read straight through to
 * ProductInfo.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ReportViewerRTOs.Enums;
using ReportViewerRTOs.Structs;

namespace ReportViewerRTOs.RTOs
{
    [Serializable]
    [ProtoContract]
    public class ProductParameterRTO : AbstractParameterRTO
    {
        private readonly List<string> productFeatures = new List<string>();
        /// <summary>
        /// The package starts as a placeholder named "empty" with every dimension 0.
        /// </summary>
        private ProductPackageRTO _productPackage = new ProductPackageRTO("empty", 0, 0, 0, 0, 0);
        private readonly Dictionary<int, ChannelTypeParameterRTO> channelTypeParameters = new Dictionary<int, ChannelTypeParameterRTO>();
        private readonly Dictionary<int, ChannelParameterRTO> channelParameters = new Dictionary<int, ChannelParameterRTO>();

        [ProtoMember(1)]
        public ProductInfoRTO ProductInfo { get; set; } 
        [ProtoMember(2)]
        public int NumberOfChannels { get; set; }

        /// <summary>
        /// serilaization constructor
        /// </summary>
        public ProductParameterRTO()
        {
            // A fresh ProductInfoRTO is created here so Name and ProductId can be read before any
            // data is loaded.
            ProductInfo = new ProductInfoRTO();
            NumberOfChannels = 0;
        }
        
        /// <summary>
        /// Both accessors dereference ProductInfo, so assigning null to it makes them throw
        /// NullReferenceException.
        /// </summary>
        public string Name => ProductInfo.Name;
        public string ProductId => ProductInfo.Id;

    }
}
