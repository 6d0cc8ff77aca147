// Stand-in for ABP's Volo.Abp.AutoMapper package: builds the mapper from the profiles that
// AbpAutoMapperOptions names, and asserts them at start when one was added with validate: true.
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Modularity;

namespace Volo.Abp.AutoMapper;

public class AbpAutoMapperModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddSingleton<IMapper>(provider => new MapperConfiguration(configuration =>
            configuration.AddMaps(provider.GetRequiredService<IOptions<AbpAutoMapperOptions>>().Value.Maps.Select(m => m.Assembly))).CreateMapper());
    }

    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        var mapper = context.ServiceProvider.GetRequiredService<IMapper>();
        if (context.ServiceProvider.GetRequiredService<IOptions<AbpAutoMapperOptions>>().Value.Maps.Any(m => m.Validate))
        {
            mapper.ConfigurationProvider.AssertConfigurationIsValid();
        }
    }
}
