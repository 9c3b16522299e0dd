/*
 * Declares a layout manager that shows views and pads and raises ViewClosed, and a workbench
 * controller that attaches one and exposes matching show, close and lookup operations.
 */
using System;

using System.Collections.Generic;
using System.Windows.Forms;
using DALDAREL.Gui.Base.DisplayElements;
using DALDAREL.Gui.Base.Controllers.Configs;

namespace DALDAREL.Gui.Base.Workbench
{
	/// <summary>
	/// <see cref="ViewClosedHandler"/>
	/// </summary>
	public delegate void ViewClosedHandler(ViewElement closedViewElement);
	/// <summary>
	/// Returns a bool, unlike ViewClosedHandler, so a subscriber can give an answer before a view
	/// closes.
	/// </summary>
	public delegate bool BeforeViewClosedHandler(ViewElement closedViewElement);

	public interface ILayoutManager
	{
		event ViewClosedHandler ViewClosed;

		void ShowView(ViewElement viewElement, string key);

		void ShowView(string key);

		void ShowPad(PadElement padElement);
		
		bool HasFormKey(String key);

		void CloseAllViews();
	}

	public interface IWorkbenchController
	{
		ILayoutManager LayoutManager {
			get;
		}

		void AttachLayout(ILayoutManager layoutManager);
		void ShowView(ViewElement viewElement, string key);
		void ShowView(string key);
		void ShowPad(PadElement padElement);
		void Close();
		List<ViewElement> GetViews();
		bool HasFormKey(string key);
	}
}
