/*
 * Marks every destination member of a mapping as ignored, not only the unmapped ones, and returns
 * the same expression so calls can be chained.
 */
using AutoMapper;

namespace DALRITRO.BRIRARA.EasyAPE.Common.ExtensionMethods;

public static class AutoMapperExtensions
{
    public static IMappingExpression<TSource, TDest> IgnoreAllUnmapped<TSource, TDest>(this IMappingExpression<TSource, TDest> expression)
    {
        expression.ForAllMembers(opt => opt.Ignore());
        return expression;
    }
}
