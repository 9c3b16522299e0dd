/*
 * Class attribute that may appear several times on one class; it stores a config full name and
 * returns it unchanged from GetConfigFullname.
 */
using System;

namespace DALDAREL.Core.Base.ServiceApi
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ServiceImpConfigAttribute : Attribute
    {
        private readonly string _configFullname;

        public ServiceImpConfigAttribute(string configFullname)
        {
            _configFullname = configFullname;
        }

        public string GetConfigFullname()
        {
            return _configFullname;
        }
    }
}
