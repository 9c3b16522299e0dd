namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums {
    /// <summary>
    /// No_Protection is 0 and is the default, although it is listed last.
    /// </summary>
    public enum ProtectionEnum {
        Restart = 1,
        Latch = 2,
        No_Protection = 0
    }
}
