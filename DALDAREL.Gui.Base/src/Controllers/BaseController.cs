using System;

using System.ComponentModel;
using System.ComponentModel.Design;

using System.Drawing;

using System.Windows.Forms;

using DALDAREL.Gui.Base.Controllers.Configs;
using DALDAREL.Gui.Base.UITypeEditors;

namespace DALDAREL.Gui.Base.Controllers
{
  [ToolboxBitmap(@"P:\Framework\Gui\BaseController.bmp")]
  [Serializable]
  public class BaseController : System.ComponentModel.Component, IController
  {
    /// <summary>
    /// Stays null until a caller sets Config; subclasses must allow for that.
    /// </summary>
    protected ControllerConfig config = null;

    #region Construction

    public BaseController()
    {
      // This call is required by the Windows.Forms Component Designer.
      InitializeComponent();
    }

    public BaseController(System.ComponentModel.IContainer container)
    {
      ///
      /// Required for Windows.Forms Class Composition Designer support
      ///
      container.Add(this);

      // This call is required by the Windows.Forms Component Designer.
      InitializeComponent();
    }
    #endregion

    #region Eigenschaften
    #region Interface IController
    /// <summary>
    /// The base controller has nothing to set up and always reports success.
    /// </summary>
    public virtual bool Initialize()
    {
      return true;
    }

    /// <summary>
    /// Null here means the controller owns no control of its own.
    /// </summary>
    [Browsable(false)]
    public virtual Control Control
    {
      get { return null; }
    }

    [Browsable(false)]
    public string ID
    {
      // When a reference service is reachable, its name for this component overwrites any stored
      // ID on every read.
      get
      {
        IReferenceService referenceSvc = this.GetService(typeof(IReferenceService)) as IReferenceService;
        if (referenceSvc != null)
        {
          // May be null if the service does not know this component.
          _id = referenceSvc.GetName(this);
        }

        return _id;
      }
      set
      {
        // Set only once: later writes are ignored while an ID is already stored.
        if (_id == null) _id = value;
      }
    }
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ControllerConfig Config
    {
      get { return config; }
      set { config = value; }
    }
    #endregion
    #endregion

    #region Methods
    #region Interface IController
    public virtual void Closed()
    {
    }

    /// <summary>
    /// Returns false by default; subclasses decide what a true answer means to the caller.
    /// </summary>
    public virtual bool BeforeClosed()
    {
      return false;
    }
    #endregion
    #endregion

    #region Fields
    private string _id;

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    #endregion

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only the designer container is released here; the base class disposes the component
      // itself.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
    }
    #endregion

  }
}
