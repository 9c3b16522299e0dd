namespace DALRITRO.Documents.Data
{
    /// <summary>
    /// Stored document kind; same members as the domain DocumentType.
    /// </summary>
    public enum DocumentType
    {
        Image,
        Word,
        Excel,
        Powerpoint,
        Xps,
        Pdf,
        Html
    }
}
