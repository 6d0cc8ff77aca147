// Stand-in for the property injection that ABP gets from Volo.Abp.Autofac: a class that has a
// settable LazyServiceProvider is built by a factory that sets it.
using Microsoft.Extensions.DependencyInjection;

namespace Volo.Abp.DependencyInjection;

public class LazyServiceProviderConventionalRegistrar : DefaultConventionalRegistrar
{
    protected override ServiceDescriptor CreateServiceDescriptor(Type implementationType, object serviceKey, Type exposingServiceType, List<ServiceIdentifier> allExposingServiceTypes, ServiceLifetime lifeTime)
    {
        var property = implementationType.GetProperty("LazyServiceProvider");
        if (property?.PropertyType != typeof(IAbpLazyServiceProvider) || !property.CanWrite)
        {
            return base.CreateServiceDescriptor(implementationType, serviceKey, exposingServiceType, allExposingServiceTypes, lifeTime);
        }
        return ServiceDescriptor.Describe(exposingServiceType, provider =>
        {
            var service = ActivatorUtilities.CreateInstance(provider, implementationType);
            property.SetValue(service, provider.GetRequiredService<IAbpLazyServiceProvider>());
            return service;
        }, lifeTime);
    }
}
