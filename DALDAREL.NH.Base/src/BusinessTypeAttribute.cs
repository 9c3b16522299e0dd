using System;

namespace DALDAREL.NH.Base
{
    /// <summary>
    /// Names the business class (full name) that wraps a persistent class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class BusinessTypeAttribute : Attribute
    {
        public BusinessTypeAttribute(string type)
        {
            Type = type;
        }

        public string Type { get; }
    }
}
