/*
 * Defines the errors raised by the NHibernate service. Each carries one ExceptionType, whose name
 * becomes the base message, and an optional dictionary of named values. The nested enum hides the
 * base enum. Its descriptions hold $[key] placeholders, and the keys CheckDBVersion passes for
 * WrongDBVersion match the names listed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DALDAREL.Core.Base;
using DALDAREL.NH.Base;

namespace DALDAREL.NH.Services
{
    /// <summary>
    /// Errors of the NHibernate service implementation.
    /// </summary>
    [Serializable]
    public class NHibernateServiceException : NHibernateBaseException
    {
        /// <summary>
        /// Lets the exception be rebuilt when it is deserialized.
        /// </summary>
        public NHibernateServiceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public NHibernateServiceException(ExceptionType exceptionType) : this(exceptionType, null) { }
        public NHibernateServiceException(ExceptionType exceptionType, Dictionary<string, string> properties) :
            base(exceptionType.ToString(), properties, null)
        { }

        public new enum ExceptionType
        {
            [EnumValueDescription("More than one synchronisation settings row found", new string[0], true)]
            TooManySynchSettings = 0,
            [EnumValueDescription("Database version '$[dbVersion]' of '$[name]' does not match '$[version]'", new[] { "name", "dbVersion", "version" }, true)]
            WrongDBVersion = 1,
        }
    }
}
