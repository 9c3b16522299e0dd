/*
 * Query element carrying a first-result index, fixed at construction and read-only.
 */
using System;

namespace DALDAREL.NH.Base.Query
{
  [Serializable]
  public class FirstResultExpression : IQueryElement
  {
    public FirstResultExpression(int firstResultIndex)
    {
      FirstResultIndex = firstResultIndex;
    }
    
    public int FirstResultIndex { get; }
  }
}
