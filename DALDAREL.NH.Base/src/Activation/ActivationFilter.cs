/*
 * Builds a tree of per-property activation rules: Add maps a property name to the rule for that
 * property's next level, and GetNextActivationLevel returns it. A recursive filter added under a
 * name takes that name as RecursivePropertyName, so following that property hands back the same
 * filter, which lets a self-referencing chain load to any depth.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace DALDAREL.NH.Base.Activation
{
	[Serializable]
	public class ActivationFilter : AbstractActivation
	{
		private readonly bool recursive;
		private readonly Dictionary<string, IActivation> propActivationDictionary = new Dictionary<string, IActivation>();
		private string _recursivePropertyName;

		public ActivationFilter() : base(0)
		{ }

		public ActivationFilter(bool recursive) : base(0)
		{
			this.recursive = recursive;
		}

		public override bool ShouldActivateLevel()
		{
			// A level loads when any property was added or the filter is recursive, so the empty
			// filter that Add(name) creates stops descent below that property.
			return (propActivationDictionary.Count > 0) || recursive;
		}

		public override bool ShouldActivateProperty(PropertyInfo propertyInfo)
		{
			if(propertyInfo.Name == RecursivePropertyName)
				return true;

			return propActivationDictionary.ContainsKey(propertyInfo.Name);
		}

		public override IActivation GetNextActivationLevel(PropertyInfo propertyInfo)
		{
			if (!string.IsNullOrEmpty(RecursivePropertyName) &&
				RecursivePropertyName == propertyInfo.Name)
				return this;

			if (propActivationDictionary.ContainsKey(propertyInfo.Name))
				return propActivationDictionary[propertyInfo.Name];
			// Properties not listed get an empty filter, which activates nothing further.
			return new ActivationFilter();
		}

		public ActivationFilter Add(string propertyName, IActivation activation)
		{
			var filter = activation as ActivationFilter;
			if (filter != null && filter.Recursive)
				filter.RecursivePropertyName = propertyName;

			propActivationDictionary.Add(propertyName, activation);
			return this;
		}

		public ActivationFilter Add(string propertyName)
		{
			return Add(propertyName, new ActivationFilter());
		}

		public bool Recursive => recursive;

        public string RecursivePropertyName
        {
            get { return _recursivePropertyName; }
            set
            {
                    _recursivePropertyName = value;
            }
        }
    }
}
