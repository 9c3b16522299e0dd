/*
 * Names of two special user groups: Visitor and Guest.
 */
namespace DALRITRO.BRIRARA.EasyAPE.Common;

public static class SpecialGroupNames
{
    public static readonly string Visitor = "Visitor";
    public static readonly string Guest = "Guest";
}
