// Stand-in for ABP's Volo.Abp.Ddd.Application package: its module, which lets the container build
// app services and repositories with their LazyServiceProvider set.
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Modularity;

namespace Volo.Abp.Application;

public class AbpDddApplicationModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        var registrars = context.Services.GetConventionalRegistrars();
        registrars[registrars.FindIndex(r => r is DefaultConventionalRegistrar)] = new LazyServiceProviderConventionalRegistrar();
    }
}
