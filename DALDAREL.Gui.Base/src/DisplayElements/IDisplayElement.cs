using DALDAREL.Gui.Base.Components;

namespace DALDAREL.Gui.Base.DisplayElements
{
	/// <summary>
	/// Summary description for IDisplayElement.
	/// </summary>
	public interface IDisplayElement
	{
    #region Eigenschaften
    /// <summary>
    /// Title shown for the display element.
    /// </summary>
    string Title { get; set;}
    IComponent Component { get; }
    #endregion
  }
}
