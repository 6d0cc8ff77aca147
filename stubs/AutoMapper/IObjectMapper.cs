// Stand-in for ABP's Volo.Abp.ObjectMapping package: the mapper that the app services call.
namespace Volo.Abp.ObjectMapping;

public interface IObjectMapper
{
    TDestination Map<TSource, TDestination>(TSource source);

    TDestination Map<TSource, TDestination>(TSource source, TDestination destination);
}
