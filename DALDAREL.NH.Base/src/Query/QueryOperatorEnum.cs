using System;

namespace DALDAREL.NH.Base.Query
{
    /// <summary>
    /// Enum defining the different Operators 
    /// </summary>
    [Serializable]
    public enum QueryOperatorEnum
    {
        /// <summary>
        /// 1. Operator --> A.Key = Value --> value is equal to the given property name )
        /// 2. Operator --> A.Key1 = A.Key2 --> Key of two properties are equal
        /// </summary>
        Equal,

        /// <summary>
        /// For the use with string properties 
        /// </summary>
        Like,

        /// <summary>
        /// Unequal Operator
        /// </summary>
        NotEqual,

        Greater,
        GreaterOrEqual,

        Less,
        LessOrEqual,
        /// <summary>
        /// Compares two properties with each other instead of a property with a value.
        /// </summary>
        PropertiesEqual,

        /// <summary>
        /// Defines a In clause e.g. to use OR in a loop :-)
        /// </summary>
        In
    }
}
