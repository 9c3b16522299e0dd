using System;
using System.ComponentModel;

namespace DALDAREL.NH.Base
{
	/// <summary>
	/// Business Object Interface
	/// </summary>
	public interface IBusinessObject : INotifyPropertyChanged
	{
		string Id { get; }

		string OriginalId { get; }

		Int32 Version { get; }

		Boolean IsActiveVersion { get; }

		State ObjectState { get; }

		DateTime CreatedAt { get; }

		String CreatedBy { get; }

		DateTime ModifiedAt { get; }

		String ModifiedBy { get; }

		Boolean IsSynchronized { get; }

		String Class { get; }

		/// <summary>
		/// Underlying stored entity; PropertyExpression unwraps business objects to this value.
		/// </summary>
		IPersistentObject PersistentObject { get; }

		void Assign(IBusinessObject value);

        /// <summary>
        /// The transaction id and root flag let nested transactions commit and roll back together
        /// with their parent.
        /// </summary>
        void Commit(string transactionId, bool isRootTransaction);

        void Rollback(string transactionId, bool isRootTransaction);

		DT GetPropertyValue<DT>(string propertyName);

        void SetPropertyValue<DT>(string propertyName, DT value);

        IBusinessObject CreateSnapshot();

		/// <summary>
		/// create a new version of this object
		/// </summary>
		IBusinessObject CreateVersion();


        /// <summary>
        /// Clone an Object only containing PersistentFields (withhout ist Childrens)
        /// </summary>
        IBusinessObject ClonePureObject();

        /// <summary>
        /// Return true if the object is valid
        /// </summary>
        /// <returns></returns>
        bool IsValid();

        /// <summary>
        /// Returns Error Description if the object is invalid
        /// </summary>
        /// <returns></returns>
        string GetErrorInfo();
	}
}
