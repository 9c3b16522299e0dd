/*
 * Lists the kinds of file a document can be classified as.
 */
using DALDAREL.NH.Base;

namespace DALRITRO.Documents.Domain
{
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
