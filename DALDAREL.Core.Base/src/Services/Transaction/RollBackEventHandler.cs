namespace DALDAREL.Core.Base.Services.Transaction {
    /// <summary>
    /// Event handler delegate for objects that are partaking the commit/rollback procedures.
    /// </summary>
    public delegate void RollBackEventHandler(TransactionClass tc);
}
