/*
 * A transaction provider that asks the user through a Yes/No/Cancel message box whether to commit,
 * roll back or cancel, and links providers found on chosen user controls to itself as children.
 * Setting ParentOfUserControls first detaches the providers of the previous array, then makes this
 * instance the parent of the providers of the new array. Providers are found by reflection over
 * each control's public instance fields only.
 */
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;

using DALDAREL.Core.Base.ContextProvider;
using DALDAREL.Core.Base.Services.StringParser;
using DALDAREL.Gui.Base.UITypeEditors;

namespace DALDAREL.Gui.Base.ContextProvider
{
	/// <summary>
	/// Summary description for GuiTransactionProvider.
	/// </summary>
	public class GuiTransactionProvider : TransactionProvider
	{
		#region Construction
		public GuiTransactionProvider(IContainer container)
			: base(container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			// This call is required by the Windows.Forms Component Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public GuiTransactionProvider()
		{
			// This call is required by the Windows.Forms Component Designer.
			InitializeComponent();
		}
		#endregion
		#region Properties
		private UserControl[] _parentOfUserControls;
		[Editor(typeof(UserControlArrayEditorController), typeof(System.Drawing.Design.UITypeEditor))]
		public UserControl[] ParentOfUserControls {
			get { return _parentOfUserControls; }
			// Order matters: ClearOldList must run while the field still holds the previous array,
			// so those providers are detached before the array is replaced.
			set {
				ClearOldList();
				this._parentOfUserControls = value;
				InitNewList();
			}
		}
		#endregion

		/// <summary>
		/// Resolves the resource placeholders for the save prompt's message and caption.
		/// </summary>
		private readonly StringParserService spService = new StringParserService();
		protected override void SetFinishState()
		{
			// With no transaction id or no objects in the transaction, no dialog is shown and the
			// state becomes NoTransaction.
			if ((string.IsNullOrEmpty(this.TransactionId)) || (base.CountObjectsInTx == 0)) {
				base.DoFinishState = FinishState.NoTransaction;
				return;
			}
			// do it
			string message = spService.Parse("$[res:GuiTransactionProvider:DoYouWantToSave]");
			string caption = spService.Parse("$[res:GuiTransactionProvider:Save]");
			// Yes maps to Commit and No to Rollback; any other dialog result yields Cancel.
			DialogResult dialogResult = MessageBox.Show(message, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (dialogResult == DialogResult.Yes) {
				base.DoFinishState = FinishState.Commit;
			} else if (dialogResult == DialogResult.No) {
				base.DoFinishState = FinishState.Rollback;
			} else {
				base.DoFinishState = FinishState.Cancel;
			}
		}

		private GuiTransactionProvider GetTXProvider(UserControl uControl) {
			// Only public instance fields are searched, so a provider held in a private field is
			// not found; the first match in field order is returned.
			FieldInfo[] fieldInfos = uControl.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
			foreach (FieldInfo fieldInfo in fieldInfos) {
				object value = fieldInfo.GetValue(uControl);
				GuiTransactionProvider valueGuiTxProvider = value as GuiTransactionProvider;
				if (valueGuiTxProvider != null) {
					return valueGuiTxProvider;
				}
			}
			return null;
		}

		private void ClearOldList()
		{
			if (this._parentOfUserControls != null) {
				foreach (UserControl uControl in this._parentOfUserControls) {
					GuiTransactionProvider providerOfUserControl = GetTXProvider(uControl);
					if (providerOfUserControl == null) {
						continue;
					}
					base.RemoveChildProvider(providerOfUserControl);
					providerOfUserControl.ParentProvider = null;
				}
			}
		}

		private void InitNewList()
		{
			// A null array links nothing, and controls without a provider field are skipped.
			if (this._parentOfUserControls != null) {
				foreach (UserControl uControl in this._parentOfUserControls) {
					GuiTransactionProvider providerOfUserControl = GetTXProvider(uControl);
					if (providerOfUserControl == null) {
						continue;
					}
					providerOfUserControl.ParentProvider = this;
				}
			}
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
		}

		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}
	}
}
