/*
 * Turns a channel's sub-product type into display text.
 */
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.ExtensionMethods
{
    public static class SubProductTypeExtension
    {
        public static string SubProductTypeToString(this ProductChannelInformationDTO channelInformation)
        {
            if (channelInformation is null)
            {
                return string.Empty;
            }

            // The original channel shows no label, just as a null input does; every other type
            // gives its enum member name.
            if (channelInformation.SubChannelType == SubProductType.OriginalChannel)
            {
                return string.Empty;
            }

            return channelInformation.SubChannelType.ToString();
        }
    }
}
