/*
 * Declares resolving a T, plus a variant taking an extra service object.
 */
namespace DALRITRO.BRIRARA.EasyAPE.Common.Ioc {
    public interface IIocContainer {
        T Resolve<T>();
        T ResolveNhibernateUsingService<T>(object nHibernateService);
    }
}
