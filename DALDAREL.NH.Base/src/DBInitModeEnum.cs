/*
 * Choices for whether the database schema is checked, created or updated.
 */
namespace DALDAREL.NH.Base
{
    public enum DBInitModeEnum
    {
        None,
        CheckSchema,
        CheckAndCreateSchema,
        CreateSchema,
        UpdateSchema,
        CheckAndUpdateSchema
    }
}
