/*
 * Query element naming a property to sort on and whether the order is ascending. Both values are
 * fixed at construction, stored as given without checks, and read-only.
 */
using System;

namespace DALDAREL.NH.Base.Query
{
  [Serializable]
  public class OrderByExpression : IQueryElement
  {
    private readonly string propertyName;
    private readonly bool ascending;
    
    public OrderByExpression(string propertyName, bool ascending)
    {
      this.propertyName = propertyName;
      this.ascending = ascending;
    }

    public string PropertyName
    {
      get
      {
        return this.propertyName;
      }
    }

    public bool Ascending
    {
      get
      {
        return this.ascending;
      }
    }
  }
}
