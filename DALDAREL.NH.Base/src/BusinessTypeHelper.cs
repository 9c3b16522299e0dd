using System;
using System.Collections.Generic;
using System.Reflection;
using DALDAREL.Core.Base.Services.ObjectCreation;
using DALDAREL.NH.Base.ExtensionMethods;
using NHibernate.Proxy;

namespace DALDAREL.NH.Base
{
    /// <summary>
    /// Helper methods to get business types.
    /// </summary>
    public static class BusinessTypeHelper
    {
        static readonly object lockingObject = new Object();
        static ObjectCreationService os = new ObjectCreationService();
        private static readonly Dictionary<string, string> businessTypes = new Dictionary<string, string>();
        private static readonly Dictionary<Type, List<PropertyInfo>> listPropertyDictionary = new Dictionary<Type, List<PropertyInfo>>();
        private static readonly Dictionary<Type, List<PropertyInfo>> toOnePropertyDictionary = new Dictionary<Type, List<PropertyInfo>>();
        private static readonly Dictionary<Type, List<PropertyInfo>> associationPropertyDictionary = new Dictionary<Type, List<PropertyInfo>>();

        /// <summary>
        /// Creates a business object from a database object
        /// Throws exceptions:
        /// PersistentObjectNull
        /// BusinessTypeAttributeNotFound
        /// </summary>
        /// <param name="persistentObject"></param>
        /// <returns></returns>
        public static IBusinessObject CreateBO(IPersistentObject persistentObject)
        {
            return CreateBO(persistentObject, false, null);
        }

        /// <summary>
        /// Creates a business object from a database object
        /// Throws exceptions:
        /// PersistentObjectNull
        /// BusinessTypeAttributeNotFound
        /// PropertyNotActivated
        /// </summary>
        /// <param name="persistentObject"></param>
        /// <param name="associationName">Name of the association, reported when persistentObject is a proxy</param>
        /// <returns></returns>
        public static IBusinessObject CreateBO(IPersistentObject persistentObject, string associationName)
        {
            return CreateBO(persistentObject, false, associationName);
        }

        /// <summary>
        /// Creates a business object from a database object
        /// Throws exceptions:
        /// PersistentObjectNull when persistentObject is null
        /// PropertyNotActivated when persistentObject is a proxy
        /// BusinessTypeAttributeNotFound when the persistent type has no BusinessTypeAttribute
        /// </summary>
        /// <param name="persistentObject"></param>
        /// <param name="isNewObject">Specifies whether the business object is created as new one or not</param>
        /// <param name="associationName">Name of the association, reported when persistentObject is a proxy</param>
        /// <returns></returns>
        public static IBusinessObject CreateBO(IPersistentObject persistentObject, bool isNewObject, string associationName)
        {
            if (persistentObject == null) throw new NHibernateBaseException(NHibernateBaseException.ExceptionType.PersistentObjectNull);

            if (persistentObject is INHibernateProxy)
            {
                Dictionary<string, string> exceptionProperties = new Dictionary<string, string>();
                exceptionProperties.Add("propertyName", associationName);
                throw new NHibernateBaseException(NHibernateBaseException.ExceptionType.PropertyNotActivated, exceptionProperties);
            }

            var t = persistentObject.GetType();
            var persistentTypeName = t.FullName;
            string businessTypeName;
            lock (lockingObject)
            {
                if (!businessTypes.ContainsKey(t.FullName))
                {
                    object[] attributes = t.GetCustomAttributes(typeof(BusinessTypeAttribute), false);
                    if (attributes.Length == 0)
                    {
                        Dictionary<string, string> exceptionProperties = new Dictionary<string, string>();
                        exceptionProperties.Add("persistentTypeName", t.FullName);
                        throw new NHibernateBaseException(NHibernateBaseException.ExceptionType.BusinessTypeAttributeNotFound, exceptionProperties);
                    }
                    businessTypes.Add(persistentTypeName, ((BusinessTypeAttribute)attributes[0]).Type);
                }
                businessTypeName = businessTypes[persistentTypeName];
            }
            return os.CreateObject(businessTypeName, new object[] { persistentObject, isNewObject }) as IBusinessObject;
        }

        public static void ClearAssociationProperties(IPersistentObject persistentObject, bool initializeLists)
        {
            var t = persistentObject.GetType();
            var properties = GetAssociationProperties(t, typeof(IPersistentObject));
            foreach (var property in properties)
            {
                object value = null;

                if (initializeLists)
                {
                    Type type = property.PropertyType;
                    //retrieves the real type from eg IList<Partner>
                    if (type.IsGenericListOfPersistentObject())
                    {
                        Type genericType = type.GetGenericArguments()[0];
                        Type listType = typeof(List<>).MakeGenericType(genericType); //new List()<genericType>
                        value = Activator.CreateInstance(listType);
                    }
                }
                property.SetValue(persistentObject, value, null);
            }
        }

        public static void ClearBOAssocProperties(IBusinessObject businessObject)
        {
            FieldInfo[] privateFields = businessObject.GetType().GetFields(
            BindingFlags.Instance | BindingFlags.NonPublic);

            foreach (FieldInfo field in privateFields)
            {
                if (field.FieldType.Name == "PersistableList`3")
                    field.SetValue(businessObject, null);
            }
        }

        public static List<PropertyInfo> GetToOneProperties(Type type, Type interfaceType)
        {
            lock (lockingObject)
            {
                if (!toOnePropertyDictionary.ContainsKey(type))
                {
                    PropertyInfo[] properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
                    List<PropertyInfo> toOneProperties = new List<PropertyInfo>();

                    foreach (PropertyInfo property in properties)
                    {
                        if (property.PropertyType.GetInterface(interfaceType.FullName) != null)
                            toOneProperties.Add(property);
                    }
                    toOnePropertyDictionary.Add(type, toOneProperties);
                }
                return toOnePropertyDictionary[type];
            }
        }

        public static List<PropertyInfo> GetListProperties(Type type)
        {
            lock (lockingObject)
            {
                if (!listPropertyDictionary.ContainsKey(type))
                {
                    PropertyInfo[] properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
                    List<PropertyInfo> listProperties = new List<PropertyInfo>();

                    foreach (PropertyInfo property in properties)
                    {
                        //get all collections
                        if (property.PropertyType.IsGenericListOfPersistentObject())
                        {
                            listProperties.Add(property);
                        }
                    }
                    listPropertyDictionary.Add(type, listProperties);
                }
                return listPropertyDictionary[type];
            }
        }

        public static List<PropertyInfo> GetAssociationProperties(Type type, Type interfaceType)
        {
            lock (lockingObject)
            {
                if (!associationPropertyDictionary.ContainsKey(type))
                {
                    var associationProperties = new List<PropertyInfo>(GetListProperties(type));
                    associationProperties.AddRange(GetToOneProperties(type, interfaceType));
                    associationPropertyDictionary.Add(type, associationProperties);
                }
                return associationPropertyDictionary[type];
            }
        }

        public static void MakeObjectUnchanged(IPersistentObject persistentObject)
        {
            if (persistentObject == null) throw new NHibernateBaseException(NHibernateBaseException.ExceptionType.PersistentObjectNull);

            switch (persistentObject.ObjectState)
            {
                case State.ForceDeleted:
                case State.CreatedForceDeleted:
                    throw new NHibernateBaseException(NHibernateBaseException.ExceptionType.ObjectStateNotSupported);
                case State.Deleted:
                case State.CreatedDeleted:
                    break;
                case State.None:
                case State.Created:
                case State.Changed:
                case State.Commited:
                case State.Rolledback:
                    persistentObject.ObjectState = State.Unchanged;
                    break;
                case State.Unchanged:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
