/*
 * Lists the kinds of user group, from standard to customer.
 */
namespace DALRITRO.Core.Data
{
    public enum UserGroupTypeEnum
    {
        Standard,
        Administrator,
        Visitor,
        Guest,
        Customer
    }
}
