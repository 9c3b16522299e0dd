using System;
using DALDAREL.Core.Base.Configuration;

namespace DALDAREL.Gui.Base.DisplayElements.Configs
{
	/// <summary>
	/// Settings shared by views and pads: the title and the class of the control to create.
	/// </summary>
	[Serializable]
	public abstract class AbstractDisplayElementConfig : AbstractConfig
	{
		private const string KEY_TITLE = "Title";
		private const string KEY_COMPONENT_CLASS = "ComponentClass";

		public string Title {
			get { return (string)this[KEY_TITLE]; }
			set { this[KEY_TITLE] = value; }
		}

		public string ComponentClass {
			get { return (string)this[KEY_COMPONENT_CLASS]; }
			set { this[KEY_COMPONENT_CLASS] = value; }
		}

		protected override object GetDefaultValue(string key) {
			if (key == KEY_TITLE || key == KEY_COMPONENT_CLASS) return "";
			return base.GetDefaultValue(key);
		}
	}
}
