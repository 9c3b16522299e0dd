/*
 * Wraps a Unity container behind IIocContainer and fills it with registrations in the constructor,
 * so it can resolve as soon as it exists. Resolve passes straight through. The second resolve
 * method supplies the constructor argument named nHibernateService at resolve time.
 */
using Microsoft.Practices.Prism.Events;
using DALRITRO.BRIRARA.EasyAPE.Common.Ioc;
using Unity;
using Unity.Injection;
using Unity.Resolution;

namespace Report_Viewer.IocContainer
{
    public class IocContainer : IIocContainer
    {
        private readonly UnityContainer _container;

        public IocContainer()
        {
            _container = new UnityContainer();
            RegisterServices();
        }

        public T Resolve<T>()
        {
            return _container.Resolve<T>();
        }

        public T ResolveNhibernateUsingService<T>(object nHibernateServiceObject)
        {
            // ParameterOverride matches by name, so the resolved type's constructor needs a
            // parameter called exactly nHibernateService.
            return _container.Resolve<T>(new ParameterOverride("nHibernateService", nHibernateServiceObject));
        }

        private void RegisterServices()
        {
            _container.RegisterType<IEventAggregator, EventAggregator>();
            // The dialog utility and the container itself are registered as instances, so every
            // resolve returns those same objects.
            _container.RegisterInstance<DALDAREL.Gui.WPF.Dialogs.IDialogUtility>(DALDAREL.Gui.WPF.Dialogs.DialogUtility.Instance);
            _container.RegisterInstance<DALRITRO.BRIRARA.EasyAPE.Common.Ioc.IIocContainer>(this);
            // The empty InjectionConstructor makes Unity build AuthorizationService through its
            // parameterless constructor.
            _container.RegisterType<DALRITRO.Services.Authorization.IAuthorizationService, DALRITRO.Services.Authorization.AuthorizationService>(new InjectionConstructor());
        }
    }
}
