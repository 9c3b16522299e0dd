/*
 * Sub-query container whose chained Add calls return an AndExpression.
 */
using System;

namespace DALDAREL.NH.Base.Query
{
  [Serializable]
  public class AndExpression : AbstractSubQueryContainer<AndExpression>
  {

  }
}
