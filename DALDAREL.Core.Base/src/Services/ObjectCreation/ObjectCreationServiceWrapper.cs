using System;
using System.Collections.Generic;
using System.Reflection;
using DALDAREL.Core.Base.ServiceApi;

namespace DALDAREL.Core.Base.Services.ObjectCreation
{
    /// <summary>
    /// Wrapper of the <see cref="ObjectCreationServiceImp"/>
    /// Is used to access the functionalities of the imp as an
    /// API
    /// </summary>
    public class ObjectCreationServiceWrapper : AbstractServiceWrapper<ObjectCreationServiceImp>, IObjectCreationService
    {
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
            ((IObjectCreationService)Imp).LoadAssembly(assemblyName);
        }

        /// <summary>
        /// Returns the assembly object of an already
        /// loaded assembly
        /// </summary>
        /// <param name="assemblyName">Name of assembly</param>
        /// <returns>Assembly object of the corresponding assembly</returns>
        public System.Reflection.Assembly GetAssembly(string assemblyName)
        {
            // Calling through the IObjectCreationService cast reaches the imp's interface mapping.
            // Explicit interface implementations on the imp are therefore invoked too.
            return ((IObjectCreationService)Imp).GetAssembly(assemblyName);
        }

        /// <summary>
        /// Creates the specified object
        /// </summary>
        /// <param name="className">Name of the class the object should be created from</param>
        /// <returns>Created object</returns>
        public object CreateObject(string className)
        {
            // Exceptions from the imp propagate unchanged. StandardCommandExecutor reports
            // framework exceptions raised here and wraps all others as InvokeError.
            return ((IObjectCreationService)Imp).CreateObject(className);
        }

        /// <summary>
        /// Creates the specified object with arguments for its constructor
        /// </summary>
        /// <param name="className">Name of the class the object should be created from</param>
        /// <param name="args">Constructor arguments</param>
        /// <returns>Created object</returns>
        public object CreateObject(string className, object[] args)
        {
            // args are forwarded as the same array reference; this line makes no copy.
            return ((IObjectCreationService)Imp).CreateObject(className, args);
        }

        /// <summary>
        /// Returns the .NET-Type object of the specified class
        /// </summary>
        /// <param name="className">Name of class</param>
        /// <returns>Type object of the specified class</returns>
        public System.Type GetTypeOf(string className)
        {
            // Same interface-cast dispatch as the other members; the returned Type is passed back
            // as is.
            return ((IObjectCreationService)Imp).GetTypeOf(className);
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
            // includeRequestedType is forwarded unchanged and decides whether the named class
            // itself is part of the result.
            return ((IObjectCreationService)Imp).GetTypesOf(className, includeRequestedType);
        }
        #endregion
        #endregion
    }
}
