using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    /// <summary>
    /// A product with its release state, which decides how its name is shown.
    /// </summary>
    public class ProductInfoDTO
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public ReleaseState ReleaseState { get; set; }
        public int Version { get; set; }
        public int ChannelCount { get; set; }

        /// <summary>
        /// Name alone when Released, "Name (Draft)" for Draft, "Name (Sign V 3)" for Signing at
        /// version 3, and "Name V 3" for any other state.
        /// </summary>
        public string DisplayDetails
        {
            get
            {
                if (ReleaseState == ReleaseState.Released)
                {
                    return Name;
                }
                if (ReleaseState == ReleaseState.Draft)
                {
                    return Name + " (Draft)";
                }
                if (ReleaseState == ReleaseState.Signing)
                {
                    return Name + " (Sign V " + Version + ")";
                }
                return Name + " V " + Version;
            }
        }
    }
}
