/*
 * Pad configuration that stores a service name and a docking location in the base indexer; they
 * start as an empty string and DockedLeft.
 */
using System;
using DALDAREL.Gui.Base.DisplayElements;
using DALDAREL.Gui.Base.DisplayElements.Configs;

namespace DALDAREL.Gui.Base.DisplayElements.Configs
{
	[Serializable]
	public class PadConfig : AbstractDisplayElementConfig
	{
		private const string KEY_PAD_SERVICE_NAME = "PadServiceName";
		private const string KEY_PAD_DOCKING = "Docking";

		public PadConfig() {
			this[KEY_PAD_SERVICE_NAME] = "";
			this[KEY_PAD_DOCKING] = DockedLocation.DockedLeft;
		}

		public string PadServiceName {
			get { return (string)this[KEY_PAD_SERVICE_NAME]; }
			set { this[KEY_PAD_SERVICE_NAME] = value; }
		}

		public DockedLocation Dock{
			get { return (DockedLocation)this[KEY_PAD_DOCKING]; }
			set { this[KEY_PAD_DOCKING] = value; }
		}

		/// <summary>
		/// Supplies the same defaults as the constructor for the two pad keys and passes any other
		/// key to the base class.
		/// </summary>
		protected override object GetDefaultValue(string key) {
			object value = null;
			switch (key) {
				case KEY_PAD_SERVICE_NAME : value = ""; break;
				case KEY_PAD_DOCKING : value = DockedLocation.DockedLeft;break;
				default: value = base.GetDefaultValue(key);break;
			}
			return value;
		}
	}
}
