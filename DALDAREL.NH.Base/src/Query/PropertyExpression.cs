using System;

namespace DALDAREL.NH.Base.Query
{
	/// <summary>
	/// Specifies a constraint expressed in form of a property name.
	/// </summary>
	[Serializable]
	public class PropertyExpression : IQueryElement
	{
		/// <summary>
		/// Set once in the constructor; a constraint cannot be changed after it is built.
		/// </summary>
		private readonly string propertyName;
		private readonly QueryOperatorEnum queryOperator;
		private readonly object value;

		/// <summary>
		/// Represents a constraint between a property and a value
		/// </summary>
		/// <param name="propertyName">Name of the Property</param>
		/// <param name="queryOperator">Query Operator</param>
		/// <param name="value">Value</param>
		public PropertyExpression(string propertyName, QueryOperatorEnum queryOperator, object value)
		{
			this.propertyName = propertyName;
			this.queryOperator = queryOperator;
			// A business object is stored as its persistent object, so the query compares against
			// the persisted entity rather than the wrapper; other values, including null, are kept
			// as given.
			this.value = (value is IBusinessObject) ? (value as IBusinessObject).PersistentObject : value;
		}

		/// <summary>
		/// Gets the property name
		/// </summary>
		public string PropertyName => propertyName;

        /// <summary>
		/// Gets the Query Operator
		/// </summary>
		public QueryOperatorEnum QueryOperator => queryOperator;

        /// <summary>
		/// Gets the Value
		/// </summary>
		public object Value => value;
    }
}
