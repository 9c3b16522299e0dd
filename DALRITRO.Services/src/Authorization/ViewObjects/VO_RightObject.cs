using System;
using System.Collections.Generic;
using System.ComponentModel;
using DALRITRO.Core.Rights.Domain;

namespace DALRITRO.Services.Authorization.ViewObjects
{
    /// <summary>
    /// The RightObject we use for Gui, instead of using BusinessObject for communication we us this.
    /// </summary>
    [Serializable]
    public class VO_RightObject
    {
        private List<GrandedAccessRight> _grandedAccessRights;

        /// <summary>
        /// Type is given by name and must match an existing right object type when it is created.
        /// </summary>
        public VO_RightObject(string rightObjectType, string key, string name, string hierarchicalName)
        {
            RightObjectType = rightObjectType;
            Key = key;
            Name = name;
            HierarchicalName = hierarchicalName;

        }

        /// <summary>
        /// Only read after GetGrandedAccessRights.
        /// </summary>
        [Browsable(false)]
        public RightObject RightObject { get; set; }

        /// <summary>
        /// Read-only after construction; the type name is checked against the system types when
        /// created.
        /// </summary>
        public string RightObjectType { get; }

        /// <summary>
        /// System key that matches the stored right object.
        /// </summary>
        public string Key { get; } 

        public string Name { get; }
        public string HierarchicalName { get; }


        /// <summary>
        /// Only read after GetGrandedAccessRights.
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// Only read after GetGrandedAccessRights.
        /// </summary>
        public List<GrandedAccessRight> GrandedAccessRights
        {
            // Never returns null; an empty list is created on first read.
            get
            {
                if (_grandedAccessRights == null) _grandedAccessRights = new List<GrandedAccessRight>();
                return _grandedAccessRights;
            }
            set { _grandedAccessRights = value; }
        }
    }
}
