/*
 * Names five user group kinds; Standard, being first, is value zero.
 */
namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums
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
