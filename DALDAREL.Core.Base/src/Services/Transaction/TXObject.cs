using System.Collections.Generic;

namespace DALDAREL.Core.Base.Services.Transaction
{
	/// <summary>
	/// A wrapper class to the object managed by the transaction service
	/// </summary>
	public class TXObject
	{
        // holds the object state: normal, exclusive, shared
        public enum State
        {
            /// <summary>
            /// FOR_MATCH_FIND marks wrappers built only for lookups; equality ignores the state
            /// anyway.
            /// </summary>
            FOR_MATCH_FIND = 0,
            Exclusive,
            Shared,
            Normal
        }

		/// <summary>
		/// The constructor of the class
		/// </summary>
		/// <param name="containedObject">An reference of the containted object</param>
		public TXObject(object containedObject, State state)
		{
			TXState = state;
			ContainedObject = containedObject;
		}

		/// <summary>
		/// Gets the contained object
		/// </summary>
		public object ContainedObject { get; }

        public State TXState { get; internal set; }
        /// <summary>
		/// Trys to find the TX object
		/// </summary>
		/// <param name="obj">The TX object to check with the current object</param>
		/// <returns>True if objects could be found</returns>
		public override bool Equals(object obj)
		{
		    // Equality is reference identity of the contained object, so two wrappers of the same
		    // object are equal whatever their state.
		    return ((TXObject)obj)?.ContainedObject == ContainedObject;
		}

		/// <summary>
		/// Gets the hash code for TXObject, which is the hash code
		/// of the contained object
		/// </summary>
		/// <returns>
		/// The hash code for TXObject.
		/// </returns>
		public override int GetHashCode()
		{
		    // This throws if the contained object is null.
		    return ContainedObject.GetHashCode();
		}

        public class TXOComparer : IEqualityComparer<TXObject>
        {
            public bool Equals(TXObject x, TXObject y)
            {
                // Same identity rule as Equals, so it works as a dictionary key independent of
                // state.
                return x.ContainedObject == y.ContainedObject;
            }

            public int GetHashCode(TXObject obj)
            {
                return obj.ContainedObject.GetHashCode();
            }
        }
	}
}
