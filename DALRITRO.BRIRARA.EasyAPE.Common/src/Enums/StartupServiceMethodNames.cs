namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums {
    /// <summary>
    /// String constants to access methods by string in StartupService
    /// </summary>
    public static class StartupServiceMethodNames {
        /// <summary>
        /// Each value must match the service's method name exactly. CreateUser alone includes its
        /// interface prefix.
        /// </summary>
        public static string AuthenticateUser = "AuthenticateUser";
        public static string AuthenticateUserByToken = "AuthenticateUserByToken";
        public static string CreateUser = "IAdministrationCommandService/CreateUser";
        public static string ActivateUser = "ActivateUser";
        public static string GetVersion = "GetVersion";
    }
}
