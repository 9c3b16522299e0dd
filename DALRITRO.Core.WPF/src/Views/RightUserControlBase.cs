using System.Windows.Controls;
using DALDAREL.Gui.WPF.ViewModels;
using DALRITRO.BRIRARA.EasyAPE.Common.Ioc;
using DALRITRO.Services.Authorization;

namespace DALRITRO.Core.WPF.Views
{
    /// <summary>
    /// A view that is a right object: its key is the view's type name. The view is enabled only
    /// while the authorization service grants that right, within the object its view model's
    /// roles are attached to (WorkspaceViewModel.RoleAttachedObjectId).
    /// </summary>
    public class RightUserControlBase : UserControl
    {
        public RightUserControlBase()
        {
            DataContextChanged += (sender, e) => CheckRight();
        }

        private void CheckRight()
        {
            var roleAttachedObjectId = (DataContext as WorkspaceViewModel)?.RoleAttachedObjectId;
            IsEnabled = IocEnvironment.Container.Resolve<IAuthorizationService>().HasRight(GetType().FullName, roleAttachedObjectId);
        }
    }
}
