/*
 * Defines the exception for GUI failures, each identified by an ExceptionType value. The public
 * constructors all pass through the three-argument overload, which turns the enum value into its
 * member name and hands it to the protected string-id constructor. That constructor passes the id,
 * the optional properties and the inner exception on to FrameworkException.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using DALDAREL.Core.Base;

namespace DALDAREL.Gui.Base
{
    [Serializable]
    public class GuiException : FrameworkException
    {        
        #region Enum

        public enum ExceptionType
        {
            [EnumValueDescription("A general gui error occurred.")]
            GeneralError,
        }

        #endregion

        #region Construction

        /// <summary>
        /// Serialization constructor that rebuilds the exception from serialized data, as a
        /// [Serializable] exception needs.
        /// </summary>
        public GuiException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }      

        public GuiException(ExceptionType exceptionType): this(exceptionType, null, null)
        { }

        public GuiException(ExceptionType exceptionType, Dictionary<string, string> properties) : this(exceptionType, properties, null)
        { }

        public GuiException(ExceptionType exceptionType, Exception innerException): this(exceptionType, null, innerException)
        { }

        /// <summary>
        /// ToString on an enum value gives its member name, so GeneralError becomes the id
        /// "GeneralError".
        /// </summary>
        public GuiException(ExceptionType exceptionType, Dictionary<string, string> properties, Exception innerException): this(exceptionType.ToString(), properties, innerException)
        { }

        /// <summary>
        /// Protected so derived exceptions can supply ids taken from their own enums.
        /// </summary>
        protected GuiException(string exceptionId, Dictionary<string, string> properties, Exception innerException) : base(exceptionId, properties, innerException)
        { }

        #endregion        
    }
}
