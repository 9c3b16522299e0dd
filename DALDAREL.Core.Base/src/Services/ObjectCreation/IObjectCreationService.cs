#region

using System;
using System.Collections.Generic;
using System.Reflection;

#endregion

namespace DALDAREL.Core.Base.Services.ObjectCreation {
    /// <summary>
    /// The interface that provides object creation services.
    /// </summary>
    public interface IObjectCreationService {
        /// <summary>
        /// The application deploy assemblies in order for the DALDAREL framework to scan it
        /// for the requested data types.
        /// Normally in the framework server there might be already
        /// a list of assemblies declared on the system.config file to scan one after the other.
        /// Injecting this code on LoadAssembly is the same as having the
        /// file declaration in the config, in terms of assembly scanning.
        /// </summary>
        /// <param name="assemblyName">
        /// Normally a pair of assembly name and assembly
        /// file must be provided.
        /// </param>
        void LoadAssembly(string assemblyName);

        /// <summary>
        /// Retrieves the assembly of a given name.
        /// </summary>
        /// <param name="assemblyName">
        /// The assembly name.
        /// The assembly following this SPECIFIC pattern: ClassName.dll
        /// We can send just the name of the ClassName.
        /// </param>
        /// <returns>The found Assembly.</returns>
        /// <exception cref="Exception">
        /// If there are problems loading the assemblies
        /// from the file.
        /// </exception>
        Assembly GetAssembly(string assemblyName);

        /// <summary>
        /// The object instance creator.
        /// </summary>
        /// <param name="className">
        /// The class name.
        /// </param>
        /// <returns>A instance of the respective class.</returns>
        /// <remarks>
        /// This is request (IOC) way to easily create
        /// an object. Avoids the explicit need to declare the references of
        /// the libraries that will be using the objects.
        /// The normal way to create an object is to declare an assembly
        /// object instance and then declare on the code a type for the class
        /// that we want to instantiate. However this is not always possible,
        /// since we may not know by design all the classes that we want use.
        /// This method returns an instance of the class that it requests.
        /// </remarks>
        /// <exception cref="Exception">
        /// If there are problems creating
        /// the object instance.
        /// </exception>
        object CreateObject(string className);

        /// <summary>
        /// The object instance creator with constructor parameters.
        /// </summary>
        /// <param name="className">
        /// The class name.
        /// </param>
        /// <param name="args">
        /// Parameters for the constructor.
        /// </param>
        /// <returns>A instance of the respective class.</returns>
        /// <exception cref="Exception">
        /// If there are problems creating
        /// the object instance.
        /// </exception>
        object CreateObject(string className, object[] args);

        /// <summary>
        /// Returns a Type instance describing a given class.
        /// </summary>
        /// <param name="className">
        /// The class name.
        /// </param>
        /// <returns>
        /// The type found.
        /// </returns>
        Type GetTypeOf(string className);

        /// <summary>
        /// Returns the types matching the given class name. The flag decides whether the type named
        /// by className is itself part of the list or only the other types found for that name, so
        /// callers that only want the related types pass false. With no match the list may come
        /// back empty, and callers should check for that before indexing, since nothing in this
        /// contract promises a result.
        /// </summary>
        List<Type> GetTypesOf(string className, bool includeRequestedType);
    }
}
