/*
 * Base for query groups that hold child query elements in insertion order; SubQueryElements
 * exposes the live list itself.
 */
using System;
using System.Collections.Generic;

namespace DALDAREL.NH.Base.Query
{
  [Serializable]
  public abstract class AbstractSubQueryContainer<DT> : ISubQueryContainer<DT> where DT: class
  {
    private readonly List<IQueryElement> queryElementList;

    protected AbstractSubQueryContainer()
    {
      this.queryElementList = new List<IQueryElement>();
    }

    #region ISubQueryElementContainer Members

    public List<IQueryElement> SubQueryElements
    {
      get
      {
        return this.queryElementList;
      }
    }

    public DT Add(IQueryElement queryElement)
    {
      this.queryElementList.Add(queryElement);
      // Returning this as DT lets calls chain, e.g. new AndExpression().Add(a).Add(b).
      return this as DT;
    }

    #endregion

  }
}
