// Stand-in for ABP's Volo.Abp.AutoMapper package: makes AutoMapper the object mapper of a module.
using Volo.Abp.AutoMapper;
using Volo.Abp.ObjectMapping;

namespace Microsoft.Extensions.DependencyInjection;

public static class AbpAutoMapperServiceCollectionExtensions
{
    public static IServiceCollection AddAutoMapperObjectMapper<TContext>(this IServiceCollection services)
    {
        return services.AddTransient<IObjectMapper, AutoMapperObjectMapper>();
    }
}
