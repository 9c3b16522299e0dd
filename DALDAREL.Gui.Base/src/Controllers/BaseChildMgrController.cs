using System.ComponentModel;
using System.ComponentModel.Design;

using DALDAREL.Gui.Base.UITypeEditors;



namespace DALDAREL.Gui.Base.Controllers
{
  /// <summary>
  /// A controller that also holds a designer-editable list of sub-controllers.
  /// </summary>
  public class BaseChildMgrController :
    BaseController, IChildControllerManager
  {
    #region Constructors
    /// <summary>
    /// Unlike the base container constructor, this one adds itself to the container.
    /// </summary>
    public BaseChildMgrController()
    {
      // This call is required by the Windows.Forms Component Designer.
      InitializeComponent();
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="container"></param>
    public BaseChildMgrController(System.ComponentModel.IContainer container)
    {
      ///
      /// Required for Windows.Forms Class Composition Designer support
      ///
      container.Add(this);

      // This call is required by the Windows.Forms Component Designer.
      InitializeComponent();
    }
    #endregion

    #region Properties
    #region Interface IChildControllerManager
    /// <summary>
    /// Sub-controllers managed by this controller.
    /// </summary>
    [Editor(typeof(BaseControllerArrayEditor), typeof(System.Drawing.Design.UITypeEditor)),
    ]
    public BaseController[] ManagedSubControllers { get; set; }
    #endregion
    #endregion

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // This class has its own designer container, separate from the base one, so each disposes
      // its own.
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
