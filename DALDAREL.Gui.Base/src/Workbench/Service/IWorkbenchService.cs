/*
 * Service-level workbench contract that attaches a layout manager and shows views by element,
 * form, key or configuration tree path with a key. It also shows pads and exposes its control,
 * title and workbench controller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DALDAREL.Gui.Base.DisplayElements;

namespace DALDAREL.Gui.Base.Workbench.Service
{
	/// <summary>
	/// Summary description for IWorkbenchService.
	/// </summary>
	public interface IWorkbenchService
	{
		ILayoutManager LayoutManager {
			get;
		}

		void AttachLayout(ILayoutManager layoutManager);

		void Show(String conigTreePath, String key);

		void ShowView(ViewElement viewElement, String key);

		void ShowView(Form view, String key);

		void ShowView(String key);

		void ShowPad(PadElement padElement);
		
		void Close();

		List<ViewElement> GetViews();

	    Control Control { get;}

	    String Title { get; set; }
		IWorkbenchController WorkbenchController {
			get;
		}

		bool HasFormKey(String key);
	}
}
