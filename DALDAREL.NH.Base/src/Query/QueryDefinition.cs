using System;

namespace DALDAREL.NH.Base.Query
{
	/// <summary>
	/// Definition of a query.
	/// </summary>
	[Serializable]
	public class QueryDefinition : AbstractSubQueryContainer<QueryDefinition>
	{
		///<summary>
		/// Default Constructor
		///</summary>
		public QueryDefinition() : this(true)
		{}

		///<summary>
		///Constructor allowing to set EnableObjectStateDeleted Flag 
		///</summary>
		///<param name="enableObjectStateDeleted"></param>
		public QueryDefinition(bool enableObjectStateDeleted)
		{
			// Defaults to true through the parameterless constructor, so objects in state Deleted
			// are queried unless a caller opts out.
			EnableObjectStateDeleted = enableObjectStateDeleted;
		}

		/// <summary>
		/// Gets or sets a boolean value indication whether or not to query for objects in State Deleted
		/// </summary>
		public bool EnableObjectStateDeleted { get; set; }
	}
}
