/*
 * Query element carrying a maximum result count; the value is fixed at construction and exposed
 * only through a read-only property.
 */
using System;

namespace DALDAREL.NH.Base.Query
{
  [Serializable]
  public class MaxResultsExpression : IQueryElement
  {
    private readonly int maxResults;
    
    public MaxResultsExpression(int maxResults)
    {
      this.maxResults = maxResults;
    }

    public int MaxResults
    {
      get
      {
        return this.maxResults;
      }
    }
  }
}
