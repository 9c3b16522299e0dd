/*
 * Process-wide holder for one UserDTO. A single, lazily created instance exposes a settable
 * ActiveUser that this class neither fills nor reads.
 */
using DALRITRO.BRIRARA.EasyAPE.Common.Ioc;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Interfaces;

namespace DALRITRO.Services.Authorization
{
    public class GlobalUser
    {
        #region Singleton
        private static GlobalUser _instance;
        private GlobalUser() { }



        public static GlobalUser Instance
        {
            get { return _instance ?? (_instance = new GlobalUser()); }
        }

        #endregion

        public UserDTO ActiveUser { get; set; }

    }
}
