/*
 * Join kinds a query association can use, or none.
 */
namespace DALDAREL.NH.Base.Query
{
	public enum AssociationJoinTypeEnum
	{
		InnerJoin,
		LeftOuterJoin,
		RightOuterJoin,
		FullJoin,
		None
	}
}
