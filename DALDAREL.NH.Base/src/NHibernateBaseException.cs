using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DALDAREL.Core.Base;

namespace DALDAREL.NH.Base
{
    /// <summary>
    /// Exceptions that occur on NHibernateBase
    /// </summary>
    [Serializable]
    public class NHibernateBaseException : FrameworkException
    {
        /// <summary>
        /// Deserialization constructor for this [Serializable] exception; keep its signature so
        /// serialized instances can be rebuilt.
        /// </summary>
        public NHibernateBaseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Shorter overloads pass null for whichever of properties and innerException they leave
        /// out.
        /// </summary>
        public NHibernateBaseException(ExceptionType exceptionType) : this(exceptionType, null, null) { }
        public NHibernateBaseException(ExceptionType exceptionType, Dictionary<string, string> properties) : this(exceptionType, properties, null) { }
        public NHibernateBaseException(ExceptionType exceptionType, Exception innerException) : this(exceptionType, null, innerException) { }
        /// <summary>
        /// The exception id is the enum member's name from ToString(), not its number. Renaming a
        /// member changes the id, and an undefined cast value yields digits, e.g. "42". Dictionary
        /// keys should match the property names declared in the member's EnumValueDescription, such
        /// as "propertyName" for the "$[propertyName]" placeholder of PropertyNotActivated.
        /// </summary>
        public NHibernateBaseException(ExceptionType exceptionType, Dictionary<string, string> properties, Exception innerException) :
            base(exceptionType.ToString(), properties, innerException)
        { }

        /// <summary>
        /// Protected so subclasses with their own ExceptionType enum can pass their own id string;
        /// PersistentListException depends on it.
        /// </summary>
        protected NHibernateBaseException(string exceptionId, Dictionary<string, string> properties, Exception innerException) :
            base(exceptionId, properties, innerException)
        { }

        /// <summary>
        /// NHibernateBase exception types
        /// </summary>
        public enum ExceptionType
        {
            /// <summary>
            /// A general NHibernateBase error occurred
            /// </summary>
            [EnumValueDescription("A general NHibernateBase error occurred")]
            GeneralError = 0,
            /// <summary>
            ///  IPersistentObject doesn't inherit from AbstractPersistentObject
            /// additional properties: persistentTypeName
            /// </summary>
            [EnumValueDescription("IPersistentObject doesn't inherit from AbstractPersistentObject", new[] { "persistentTypeName" }, true)]
            PersistentObjectWrongBaseClass = 1,
            /// <summary>
            /// IPersistentObject is null
            /// </summary>
            [EnumValueDescription("IPersistentObject is null", new string[0], true)]
            PersistentObjectNull = 2,
            /// <summary>
            /// BusinessTypeAttribute not found
            /// additional properties: persistentTypeName
            /// </summary>
            [EnumValueDescription("BusinessTypeAttribute not found", new[] { "persistentTypeName" }, true)]
            BusinessTypeAttributeNotFound = 3,
            /// <summary>
            /// CreateBO: Got HibernateProxy as PersistentObject to Create -> Check NHibernateServiceImp GetObjects
            /// </summary>
            [EnumValueDescription("CreateBO: Got HibernateProxy as PersistentObject to Create -> Check NHibernateServiceImp GetObjects", new string[0], true)]
            GotWrongHibernateProxy = 4,
            /// <summary>
            /// Cannot assign two different business objects
            /// </summary>
            [EnumValueDescription("Cannot assign two different business objects", new string[0], true)]
            AssignDifferentBusinessObjects = 5,
            /// <summary>
            /// Changing deleted object
            /// </summary>
            [EnumValueDescription("Changing deleted object", new string[0], true)]
            ChangingDeletedObject = 6,
            /// <summary>
            /// The specified property is not activated
            /// additional properties: propertyName
            /// </summary>
            [EnumValueDescription("Property '$[propertyName]' is not activated.", new[] { "propertyName" }, true)]
            PropertyNotActivated = 7,
            /// <summary>
            /// BusinessObject is null
            /// </summary>
            [EnumValueDescription("BusinessObject is null", new string[0], true)]
            BusinessObjectNull = 8,
            /// <summary>
            /// Activating deleted object
            /// </summary>
            [EnumValueDescription("Activating deleted object", new string[0], true)]
            ActivatingDeletedObject = 9,
            /// <summary>
            /// Activating force deleted object
            /// </summary>
            [EnumValueDescription("Activating force deleted object", new string[0], true)]
            ActivatingForceDeletedObject = 10,
            /// <summary>
            /// Object state is not supported
            /// </summary>
            [EnumValueDescription("Object state is not supported", new string[0], true)]
            ObjectStateNotSupported = 11,
            /// <summary>
            /// No constructor was not found for an object in a list property
            /// additional properties: type
            /// </summary>
            [EnumValueDescription("Constructor of list property with type $[type] could not be found", new[] { "type" }, true)]
            ListPropertyConstructorNotFound = 12,
            /// <summary>
            /// Create snapshot not supported (wrong version)
            /// </summary>
            [EnumValueDescription("Create snapshot not supported (wrong version)", new string[0], true)]
            CreateSnapshotWrongVersion = 13,
            /// <summary>
            /// Create snapshot not supported (wrong versionKind)
            /// </summary>
            [EnumValueDescription("Create snapshot not supported (wrong versionKind)", new string[0], true)]
            CreateSnapshotWrongVersionKind = 14,
            /// <summary>
            /// Create version not supported (wrong version)
            /// </summary>
            [EnumValueDescription("Create version not supported (wrong version)", new string[0], true)]
            CreateVersionWrongVersion = 15,
            /// <summary>
            /// Create version not supported (wrong versionKind)
            /// </summary>
            [EnumValueDescription("Create version not supported (wrong versionKind)", new string[0], true)]
            CreateVersionWrongVersionKind = 16,
        }
    }
}
