/*
 * Exception for transaction-context errors, each identified by an ExceptionType member. Every
 * public constructor ends in the four-argument one, which passes the member's name and an optional
 * properties dictionary to NHibernateBaseException. The descriptions name placeholders such as
 * $[txID] whose values come from dictionary entries with the same keys.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using DALDAREL.Core.Base;

namespace DALDAREL.NH.Base.TransactionContext
{
  [Serializable]
  public class LocalTransactionContextException : NHibernateBaseException
  {
    /// <summary>
    /// Deserialization constructor used when a serialized instance is read back; it only forwards
    /// to the base.
    /// </summary>
    public LocalTransactionContextException(SerializationInfo info, StreamingContext context) : base(info, context) { }

    public enum ExceptionType
    {
      [EnumValueDescription("Creation type of transaction is invalid.")]
      GeneralError = 0,
      [EnumValueDescription("Transaction id has not been set in the UserContext")]
      TransactionIDNotSetInUserContext = 1,
      [EnumValueDescription("Object is already part of another transaction")]
      ObjectIsAlreadyInAnOtherTransaction = 2,
      /// <summary>
      /// Placeholders $[user] and $[txID] are listed in the array; callers pass a dictionary with
      /// those keys, as CreateTransaction does.
      /// </summary>
      [EnumValueDescription("The User '$[user]' does not have a transaction with the id '$[txID]'", new[] { "user", "txID" }, true)]
      UserDoesNotHaveATransactionWithTheGivenID = 3,
      [EnumValueDescription("Transaction id could not be found")]
      TransactionIDCouldNotBeFound = 4,
      [EnumValueDescription("User id has not been set in the UserContext")]
      UserIDNotSetInUserContext = 5,
      [EnumValueDescription("Parent transaction '$[txID]' has already another child transaction.", new[] { "txID" })]
      ChildTransactionFound = 6,
      [EnumValueDescription("Cannot change parent of transaction.")]
      CannotChangeParent = 7
    }

    #region Constructors

    public LocalTransactionContextException(ExceptionType exceptionType)
      : this(exceptionType, null, null) { }

    public LocalTransactionContextException(ExceptionType exceptionType, Dictionary<string, string> properties)
      : this(exceptionType, properties, null) { }

    public LocalTransactionContextException(ExceptionType exceptionType, Exception innerException)
      : this(exceptionType, null, innerException) { }

    /// <summary>
    /// The enum value is converted with ToString, e.g. ExceptionType.CannotChangeParent becomes the
    /// string "CannotChangeParent".
    /// </summary>
    public LocalTransactionContextException(ExceptionType exceptionType, Dictionary<string, string> properties, Exception innerException) : base(exceptionType.ToString(), properties, innerException) { }

    #endregion

  }
}
