/*
 * Sub-query container whose chained Add calls return a NotExpression.
 */
using System;

namespace DALDAREL.NH.Base.Query
{
  [Serializable]
  public class NotExpression : AbstractSubQueryContainer<NotExpression>
  {

  }
}
