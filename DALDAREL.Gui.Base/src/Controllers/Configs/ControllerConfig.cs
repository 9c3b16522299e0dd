/*
 * Configuration holding a single string entry under the key Controller. The entry is stored
 * through the base class indexer and starts as an empty string.
 */
using System;
using DALDAREL.Core.Base.Configuration;

namespace DALDAREL.Gui.Base.Controllers.Configs
{
  /// <summary>
  /// Summary description for ControllerConfig.
  /// </summary>
  [Serializable]
  public class ControllerConfig : AbstractConfig
  {
    private const string KEY_CONTROLLER = "Controller";

    public ControllerConfig()
    {
      this[KEY_CONTROLLER] = "";
    }

    public string Controller
    {
      get { return (string)this[KEY_CONTROLLER]; }
      set { this[KEY_CONTROLLER] = value; }
    }
  }
}
