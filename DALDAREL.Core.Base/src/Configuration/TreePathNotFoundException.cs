/*
 * Thrown by ConfigTree.GetNode when a path segment has no matching child and throwing was
 * requested.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DALDAREL.Core.Base.Configuration
{
    [Serializable]
    public class TreePathNotFoundException : ConfigTreeException
    {
        #region Nested types

        public enum ExceptionType
        {
            [EnumValueDescription("Treepath not found [$[path]].", "path")]
            General,

            [EnumValueDescription("Configuration path '$[path]' not found.", "path")]
            TreePathNotFound,
        };
        #endregion

        #region Ctor/Dtor
        public TreePathNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Built with the base TreePathNotFound kind; the requested path is then stored under
        /// "path" in the inherited properties field, matching the template's placeholder.
        /// </summary>
        public TreePathNotFoundException(string path) : base(ConfigTreeException.ExceptionType.TreePathNotFound)
        {
            var p = new Dictionary<string, string>();
            p["path"] = path;
            properties = p;
        }

        #endregion
    }
}
