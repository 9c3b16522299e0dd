/*
 * Thrown by ConfigTree.ParsePath for a null or empty path, or one without a separator.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DALDAREL.Core.Base.Configuration
{
    [Serializable]
    public class TreePathIncorrectException : ConfigTreeException
    {
        #region Nested types

        public enum ExceptionType
        {
            [EnumValueDescription("Treepath incorrect [$[path]].", "path")]
            General
        };
        #endregion

        #region Ctor/Dtor
        public TreePathIncorrectException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// The base is built with TreePathIncorrect and no properties; the path is then stored in
        /// the inherited properties field under "path" for the message template.
        /// </summary>
        public TreePathIncorrectException(string path) : base(ConfigTreeException.ExceptionType.TreePathIncorrect)
        {
            var p = new Dictionary<string, string>();
            p["path"] = path;
            properties = p;
        }

        #endregion
    }
}
