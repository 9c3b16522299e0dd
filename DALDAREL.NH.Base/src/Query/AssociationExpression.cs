using System;

namespace DALDAREL.NH.Base.Query
{
	/// <summary>
	/// Specifies a constraint expressed in form of a property name.
	/// </summary>
	[Serializable]
	public class AssociationExpression : AbstractSubQueryContainer<AssociationExpression>
	{
		/// <summary>
		/// Property path of the association to join; the subqueries added to this container are
		/// then applied to the joined entity.
		/// </summary>
		private readonly string propertyName;
		/// <summary>
		/// Null when built with the one-argument constructor.
		/// </summary>
		private readonly string alias;
		/// <summary>
		/// The initializer is always overwritten by the constructor; every public constructor
		/// passes a join type, and inner join is the default.
		/// </summary>
		private readonly AssociationJoinTypeEnum joinType = AssociationJoinTypeEnum.InnerJoin;

		/// <summary>
		/// Default Constructor
		/// </summary>
		/// <param name="propertyName">PropertyName</param>
		public AssociationExpression(string propertyName)
			: this(propertyName, null, AssociationJoinTypeEnum.InnerJoin)
		{}

        /// <summary>
        /// Constructor
        /// </summary>
		/// <param name="propertyName">Property Name</param>
		/// <param name="alias">Alias</param>
        public AssociationExpression(string propertyName, string alias)
			: this(propertyName, alias, AssociationJoinTypeEnum.InnerJoin)
		{}

        /// <summary>
        /// Constructor
        /// </summary>
		/// <param name="propertyName">Property Name</param>
		/// <param name="alias">Alias</param>
		/// <param name="joinType">Join Type</param>
        public AssociationExpression(string propertyName, string alias, AssociationJoinTypeEnum joinType)
		{
			this.propertyName = propertyName;
			this.alias = alias;
			this.joinType = joinType;
		}

        /// <summary>
		/// Gets the Property Name
		/// </summary>
		public string PropertyName => propertyName;

        /// <summary>
        /// Gets the Alias
        /// </summary>
		public string Alias => alias;

        /// <summary>
		/// Gets JoinType
		/// </summary>
		public AssociationJoinTypeEnum JoinType => joinType;
    }
}
