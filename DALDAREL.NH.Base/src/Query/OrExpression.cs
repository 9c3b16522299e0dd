/*
 * Sub-query container whose chained Add calls return an OrExpression.
 */
using System;

namespace DALDAREL.NH.Base.Query
{
  [Serializable]
  public class OrExpression : AbstractSubQueryContainer<OrExpression>
  {

  }
}
