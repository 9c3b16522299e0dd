/*
 * Holds one fixed username string inside a nested Usernames class.
 */
namespace DALRITRO.BRIRARA.EasyAPE.Common.ExtensionMethods {
    public static class ImportantConstants {

        #region Usernames
        public static class Usernames {
            public static string PelrebexAgUser = "Pelrebex AG";
        }
        #endregion Usernames

    }
}
