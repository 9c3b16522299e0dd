/*
 * Defines the exception for workbench failures, derived from GuiException and identified by its
 * own ExceptionType enum. The public constructors pass through the three-argument overload, which
 * sends the enum member name to GuiException's protected string-id constructor. This lets
 * workbench ids come from this enum rather than from GuiException's.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using DALDAREL.Core.Base;

namespace DALDAREL.Gui.Base.Workbench
{
    [Serializable]
    public class WorkbenchException : GuiException
    {        
        #region Enum

        /// <summary>
        /// This nested enum hides GuiException.ExceptionType within this class. GeneralError exists
        /// in both enums, so both produce the id "GeneralError".
        /// </summary>
        public enum ExceptionType
        {
            [EnumValueDescription("A general workbench error occurred")]
            GeneralError,
            [EnumValueDescription("Workbench has not been set.")]
            WorkbenchNull,
            [EnumValueDescription("The given view element is null.")]
            ViewElementNull,

            [EnumValueDescription("The component is null.")]
            ComponentNull,
        }

        #endregion

        #region Construction

        /// <summary>
        /// Serialization constructor that rebuilds the exception from serialized data.
        /// </summary>
        public WorkbenchException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }      

        public WorkbenchException(ExceptionType exceptionType): this(exceptionType, null, null)
        { }

        public WorkbenchException(ExceptionType exceptionType, Dictionary<string, string> properties) : this(exceptionType, properties, null)
        { }

        public WorkbenchException(ExceptionType exceptionType, Exception innerException): this(exceptionType, null, innerException)
        { }

        /// <summary>
        /// Calls the base string-id constructor directly, so, for example, ViewElementNull becomes
        /// the id "ViewElementNull".
        /// </summary>
        public WorkbenchException(ExceptionType exceptionType, Dictionary<string, string> properties, Exception innerException): base(exceptionType.ToString(), properties, innerException)
        { }

        #endregion        
    }
}
