using System;
using System.Collections.Generic;
using System.Reflection;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.ServiceApi.Facade;
using DALDAREL.Core.Base.Utilities;

namespace DALDAREL.Core.Base.Services.ObjectCreation
{
    /// <summary>
    /// Facade of the <see cref="IObjectCreationService"/>
    /// </summary>
    public class ObjectCreationService : AbstractServiceFacade, IObjectCreationService
    {
        #region || Constructors ...
        /// <summary>
        /// Constructor
        /// </summary>
        public ObjectCreationService() : 
            base(new ServiceIdentification(typeof(ObjectCreationServiceWrapper).FullName, null))
        {}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serviceId">The <see cref="ServiceIdentification"/> that identifies the service that should be used</param>
        public ObjectCreationService(ServiceIdentification serviceId)
            : base(serviceId)
        { }
        #endregion

        #region || IObjectCreationService Members ...

        #region || Events ...
        #endregion

        #region || Methods ...
        /// <summary>
        /// Loads the corresponding assembly and registers it 
        /// as known assembly
        /// </summary>
        /// <param name="assemblyName">Name of assembly</param>
        public void LoadAssembly(string assemblyName)
        {
            // The method name and declared argument types select the target member. They must stay
            // in step with IObjectCreationService.
            ExecuteMethod("LoadAssembly", new Argument(typeof(string), assemblyName));
        }

        /// <summary>
        /// Returns the assembly object of an already
        /// loaded assembly
        /// </summary>
        /// <param name="assemblyName">Name of assembly</param>
        /// <returns>Assembly object of the corresponding assembly</returns>
        public System.Reflection.Assembly GetAssembly(string assemblyName)
        {
            // A null result passes through the cast as null; any non-Assembly result throws
            // InvalidCastException.
            return (System.Reflection.Assembly)ExecuteMethod("GetAssembly", new Argument(typeof(string), assemblyName));
        }

        /// <summary>
        /// Creates the specified object
        /// </summary>
        /// <param name="className">Name of the class the object should be created from</param>
        /// <returns>Created object</returns>
        public object CreateObject(string className)
        {
            // Both CreateObject overloads share this name. The facade call is told apart from the
            // constructor-argument form only by the number and declared types of the arguments.
            // StandardCommandExecutor uses this form.
            return ExecuteMethod("CreateObject", new Argument(typeof(string), className));
        }

        /// <summary>
        /// Creates the specified object with arguments for its constructor
        /// </summary>
        /// <param name="className">Name of the class the object should be created from</param>
        /// <param name="args">Constructor arguments</param>
        /// <returns>Created object</returns>
        public object CreateObject(string className, object[] args)
        {
            // Passes args as given, declared as object[], so this call is distinguished from the
            // single-argument overload.
            return ExecuteMethod("CreateObject", 
                new Argument(typeof(string), className),
                new Argument(typeof(object[]), args));
        }

        /// <summary>
        /// Returns the .NET-Type object of the specified class
        /// </summary>
        /// <param name="className">Name of class</param>
        /// <returns>Type object of the specified class</returns>
        public System.Type GetTypeOf(string className)
        {
            // Same cast rule as GetAssembly: null passes, and a non-Type result throws.
            return (System.Type)ExecuteMethod("GetTypeOf", new Argument(typeof(string), className));
        }

        /// <summary>
        /// Returns all types that are derived from the specified class
        /// </summary>
        /// <param name="className">Name of class</param>
        /// <param name="includeRequestedType">
        /// Specifies whether the requested class should also be included in the result
        /// </param>
        /// <returns>List of .NET-Type objects</returns>
        public List<System.Type> GetTypesOf(string className, bool includeRequestedType)
        {
            // The bool is passed boxed with its type declared explicitly. The cast expects a
            // List<System.Type> or null.
            return (List<System.Type>)ExecuteMethod(
                "GetTypesOf",
                new Argument(typeof(string), className),
                new Argument(typeof(bool), includeRequestedType));
        }
        #endregion

        #endregion
    }
}
