namespace DALDAREL.Core.Base.ServiceApi.Facade
{
    /// <summary>
    /// Marks the client side access class of a service
    /// </summary>
    public interface IFacade
    {
    }
}
