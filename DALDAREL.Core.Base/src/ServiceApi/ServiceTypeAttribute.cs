/*
 * Class attribute allowed once per class; it stores a facade full name and returns it unchanged
 * from GetFacadeFullname.
 */
using System;

namespace DALDAREL.Core.Base.ServiceApi
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ServiceTypeAttribute : Attribute
    {
        private readonly string _facadeFullname;

        public ServiceTypeAttribute(string facadeFullname)
        {
            _facadeFullname = facadeFullname;
        }

        public string GetFacadeFullname()
        {
            return _facadeFullname;
        }
    }
}
