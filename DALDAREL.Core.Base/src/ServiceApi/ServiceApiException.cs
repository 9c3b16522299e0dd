/*
 * Exception type for the service layer, identified by one ExceptionType member. The wrapper base
 * in this code throws ImplementationNotSet when its implementation is read before being set, and
 * ImplementationWrongType with a serviceImpClass property. Most constructors forward the enum
 * member name as the identifier to FrameworkException, together with an optional property
 * dictionary and inner exception. One constructor accepts a raw identifier string, and one fills
 * the name property for the lookup-failure cases.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace DALDAREL.Core.Base.ServiceApi
{
    /// <summary>
    /// General exception of the service API
    /// </summary>
    [Serializable()]
    public class ServiceApiException : FrameworkException
    {
        public enum ExceptionType
        {
            [EnumValueDescription("A general service API error occurred.")] GeneralError,
            [EnumValueDescription("Serviceimplementation has not been set")] ImplementationNotSet,
            /// <summary>
            /// In these attributes the strings after the message name the properties that its
            /// $[...] markers refer to, so a throw site must add a dictionary entry under that
            /// exact key, e.g. "serviceImpClass" here.
            /// </summary>
            [EnumValueDescription("ServiceImp '$[serviceImpClass]'is not type of IServiceWrapper.", "serviceImpClass")] ImplementationWrongType,
            [EnumValueDescription("The given service configuration is not valid.")] ServiceConfigNull,
            [EnumValueDescription("ServiceClass not set within the service configuration")] ServiceConfigNameNotSet,
            [EnumValueDescription("The given ObjRef does not refer to an instance of type ServiceManager")] ObjectRefWrongType,
            [EnumValueDescription("Cannot register an Service remote if it is not derived from MarshalByRefObject: $[service]", "service")] ServiceWrongType,
            [EnumValueDescription("Could not register ServiceManager.")]RegisterServiceManagerFailed,
            [EnumValueDescription("ObjectCreator is null. Maybe the ServiceManager is not initialized.")]ObjectCreatorNull,
            [EnumValueDescription("CallContext does not contain a UserInfo")]UserInfoNotFound,
            [EnumValueDescription("Unregistering of an event failed.")]UnregisterEventsFailed,
            [EnumValueDescription("Method could not be found '$[name]'", "name")]MethodNotFound,
            [EnumValueDescription("Property could not be found '$[name]'", "name")]PropertyNotFound,
            [EnumValueDescription("Call '$[call]' failed with exception", "call")]FacadeCallFailed,
            [EnumValueDescription("The type of a method argument can not be null")]MethodArgumentTypeNull,
            [EnumValueDescription("The interface of the server is not compatible")]ServerInterfaceNotCompatible,
            [EnumValueDescription("The client did not send the version information")]MissingClientVersion,
            [EnumValueDescription("The server has no version information set")]MissingServerVersion,
            /// <summary>
            /// Needs two entries, clientversion and serverversion, so it has to be raised through a
            /// constructor that takes a dictionary.
            /// </summary>
            [EnumValueDescription("The client version $[clientversion] is not compatible with the server version $[serverversion]. Please update your client program.", "clientversion", "serverversion")]ServerVersionNotCompatible,
            [EnumValueDescription("Server connection could not be astablished. Please retry in a few minutes.")]ServerConnectionFailed
        }

        #region constructors and destructors

        public ServiceApiException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public ServiceApiException(ExceptionType exceptionType) : this(exceptionType, null, null) { }
        public ServiceApiException(ExceptionType exceptionType, Dictionary<string, string> properties) : this(exceptionType, properties, null) { }
        public ServiceApiException(ExceptionType exceptionType, Exception innerException) : this(exceptionType, null, innerException) { }
        public ServiceApiException(ExceptionType exceptionType, Dictionary<string, string> properties, Exception innerException) : base(exceptionType.ToString(), properties, innerException) { }
        /// <summary>
        /// Takes the identifier as a string, so a caller can pass an id that is not a member of
        /// ExceptionType.
        /// </summary>
        public ServiceApiException(string exceptionType, Dictionary<string, string> properties, Exception innerException) : base(exceptionType, properties, innerException) { }
        /// <summary>
        /// Builds a one-entry dictionary keyed "name", which fits MethodNotFound and
        /// PropertyNotFound; e.g. (MethodNotFound, "Save") stores name=Save for the '$[name]'
        /// marker. No inner exception is set.
        /// </summary>
        public ServiceApiException(ExceptionType exceptionType,  string name): base(exceptionType.ToString()){
           this.properties = new Dictionary<string, string>{{"name", name}};
        }
        #endregion
    }
}
