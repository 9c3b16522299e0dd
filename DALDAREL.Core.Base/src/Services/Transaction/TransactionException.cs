/*
 * Exception for transaction handling, built like the other framework exceptions: the name of the
 * chosen ExceptionType value becomes the message, and from it come the EType and the ReportId used
 * to find a translated text. Extra detail can travel in the properties dictionary, which survives
 * serialization through the base class.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;



namespace DALDAREL.Core.Base.Services.Transaction
{
	[Serializable]
	public class TransactionException : FrameworkException
	{
		#region Serialization

		/// <summary>
		/// Deserialization constructor; the base class restores the properties from the serialized
		/// ExceptionProperty array.
		/// </summary>
		public TransactionException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		#endregion

		#region Constructors

		/// <summary>
		/// The shorter overloads pass null for the missing properties or inner exception and funnel
		/// into the last one.
		/// </summary>
		public TransactionException(ExceptionType exceptionType)
			: this(exceptionType, null, null)
		{
		}

		public TransactionException(ExceptionType exceptionType, Dictionary<string, string> properties)
			: this(exceptionType, properties, null)
		{
		}

		public TransactionException(ExceptionType exceptionType, Exception innerException)
			: this(exceptionType, null, innerException)
		{
		}

		/// <summary>
		/// For OwnerInvalid the message is OwnerInvalid and the ReportId becomes
		/// exception:TransactionException:OwnerInvalid. A null properties dictionary is created
		/// empty on first access through Properties.
		/// </summary>
		public TransactionException(ExceptionType exceptionType, Dictionary<string, string> properties, Exception innerException)
			: base(exceptionType.ToString(), properties, innerException)
		{
			
		}

		#endregion

		#region Nested Types

		//IMPORTANT: You have to sync this list with the system language entries.
		public enum ExceptionType
		{
			/// <summary>
			/// The attribute texts serve as default descriptions keyed by value name. None of these
			/// texts declares replacement tags.
			/// </summary>
			[EnumValueDescription("Creation type of transaction is invalid.", new string[] { })]
			GeneralError,

			[EnumValueDescription("Transaction type not found.", new string[] { })]
			TransactionTypeInvalid,

			[EnumValueDescription("Transaction could not be found.", new string[] { })]
			TransactionNotFound,

			[EnumValueDescription("Parent transaction is missing.", new string[] { })]
			ParentIdMissing,

			[EnumValueDescription("You are not the owner of the requested transaction.", new string[] { })]
			OwnerInvalid,

			[EnumValueDescription("The object is already part of a deeper sub transaction or this transaction is not in the allowed hierarchy.", new string[] { })]
			ObjectInOtherTransaction,

			[EnumValueDescription("A transaction handler is missing. All handlers are needed.", new string[] { })]
			TransactionHandlerMissing,

			[EnumValueDescription("Transaction has already been commited.", new string[] { })]
			AlreadyCommit,

			[EnumValueDescription("Transaction has already been rolled back.", new string[] { })]
			AlreadyRollback,

			[EnumValueDescription("Transaction is currently in progress.", new string[] {})]
			TransactionInProgress,

			[EnumValueDescription("Transaction list is inconsistent.", new string[] { })]
			TransactionListInvalid,

			[EnumValueDescription("Object can not be but into a shard transaction because it is exclusive", new string[] { })]
			ObjectIsExclusive,

			[EnumValueDescription("To update TXObject could not be found ", new string[] { })]
			ToUpdateTXObjectNotFound,

		}

		#endregion
	}
}
