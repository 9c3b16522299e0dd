using System;

namespace DALDAREL.Core.Base.Configuration
{
    /// <summary>
    /// Apply this attribute to a configuration property to set a special editor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SpecialEditorAttribute : Attribute
    {
        /// <summary>
        /// The editor is named by its full type name as a string, so this assembly needs no
        /// reference to its type.
        /// </summary>
        public SpecialEditorAttribute(string editorTypeFullName)
        {
            EditorTypeFullName = editorTypeFullName;
        }

        public string EditorTypeFullName { get; set; }
    }
}
