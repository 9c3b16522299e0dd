/*
 * Wraps a load list item detail and passes its id, project version, fuse supply and channel number
 * straight through, so reads and writes act on the wrapped item itself. DeleteAssignementData
 * turns the item back into an unassigned one.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class AssignedLoadListItemDTO
    {
        /// <summary>
        /// Defaults to a fresh item, so the pass-through properties do not hit null on an instance
        /// built without arguments.
        /// </summary>
        public LoadlistItemDetailDTO LoadListItem { get; set; } = new LoadlistItemDetailDTO();

        public AssignedLoadListItemDTO() { }

        public AssignedLoadListItemDTO(LoadlistItemDetailDTO loadlistItem, int channelNumber)
        {
            LoadListItem = loadlistItem;
            // This writes to the passed object, so the caller's item gets the new channel number
            // too.
            LoadListItem.ChannelNumber = channelNumber;
        }

        public string Id => LoadListItem.Id;

        public string ProjectVersion => LoadListItem.ProjectVersion;

        public string FuseSupply => LoadListItem.FuseSupply;

        public int ChannelNumber
        {
            get { return LoadListItem.ChannelNumber; }
            set { LoadListItem.ChannelNumber = value; }
        }

        /// <summary>
        /// This method makes an assigned LoadlistItem into an unassigned one by removing the Channel Number and the Assigned Product from the LoadlistItem.
        /// </summary>
        public void DeleteAssignementData() {
            ChannelNumber = 0;
            LoadListItem.AssignedProduct = new ProductInfo(String.Empty, String.Empty);
            LoadListItem.WiringState = LoadListItemWiringState.NotWired;
        }
    }
}
