/*
 * Holds one container for the whole process, set by Create. Reading Container before Create, or
 * after Create(null), throws; a later Create replaces the earlier container.
 */
using System;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Ioc;

public static class IocEnvironment
{
    private static IIocContainer _container;

    public static IIocContainer Container
    {
        get
        {
            if (_container == null)
                throw new Exception("Container is not initialized. You must call Create(container) first!");
            return _container;
        }
    }

    public static void Create(IIocContainer container)
    {
        _container = container;
    }
}
