/*
 * Pairs a load list item detail with its assigned channel. The channel number is kept inside the
 * wrapped item, so reading it through this wrapper or through the item gives the same value.
 */
using ProtoBuf;
using ReportViewerRTOs.Enums;
using ReportViewerRTOs.Structs;
using System;

namespace ReportViewerRTOs.RTOs
{
    [Serializable]
    [ProtoContract]
    public class AssignedLoadListItemRTO
    {
        [ProtoMember(1)]
        public LoadlistItemDetailRTO LoadListItem { get; set; } = new LoadlistItemDetailRTO();

        public AssignedLoadListItemRTO()
        {
        }

        /// <summary>
        /// Stores the given item by reference, so setting its channel number here also changes the
        /// caller's object. A null item throws on that write.
        /// </summary>
        public AssignedLoadListItemRTO(LoadlistItemDetailRTO loadlistItem, int channelNumber)
        {
            LoadListItem = loadlistItem;
            LoadListItem.ChannelNumber = channelNumber;
        }

        public string Id => LoadListItem.Id;

        public string ProjectVersion => LoadListItem.ProjectVersion;

        public string FuseSupply => LoadListItem.FuseSupply;

        [ProtoMember(2)]
        public int ChannelNumber
        {
            get => LoadListItem.ChannelNumber;
            set => LoadListItem.ChannelNumber = value;
        }

        /// <summary>
        /// Clears the assignment by setting channel 0, an empty product whose IsEmpty is true, and
        /// wiring state NotWired.
        /// </summary>
        public void DeleteAssignementData()
        {
            ChannelNumber = 0;
            LoadListItem.AssignedProduct = new ProductInfoRTO(string.Empty, string.Empty);
            LoadListItem.WiringState = LoadListItemWiringState.NotWired;
        }
    }
}
