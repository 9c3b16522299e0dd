using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    /// <summary>
    /// A user's decision on a result, with the icon to show for it.
    /// </summary>
    public class SigningUserDetailsDTO
    {
        public string Name { get; set; }
        public string Remarks { get; set; }
        public AcceptanceState AcceptanceState { get; set; }

        /// <summary>
        /// Pack URI of the WPF resource icon. Any state other than Accepted or Declined, including
        /// a newly added one, shows the help icon.
        /// </summary>
        public String ImageURL
        {
            get
            {
                switch (AcceptanceState)
                {
                    case AcceptanceState.Accepted:
                        return "/DALRITRO.BRIRARA.EasyAPE;component/Resources/Enable Convex32.png";
                    case AcceptanceState.Declined:
                        return "/DALRITRO.BRIRARA.EasyAPE;component/Resources/Disable32.png";                      
                    default:
                        return "/DALRITRO.BRIRARA.EasyAPE;component/Resources/Help32.png";
                }
            }
        }
    }
}
