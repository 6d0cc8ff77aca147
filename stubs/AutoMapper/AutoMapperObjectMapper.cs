// Stand-in for ABP's Volo.Abp.AutoMapper package: the object mapper of the app services, on AutoMapper.
using AutoMapper;
using Volo.Abp.ObjectMapping;

namespace Volo.Abp.AutoMapper;

public class AutoMapperObjectMapper(IMapper mapper) : IObjectMapper
{
    public TDestination Map<TSource, TDestination>(TSource source) => mapper.Map<TSource, TDestination>(source);

    public TDestination Map<TSource, TDestination>(TSource source, TDestination destination) => mapper.Map(source, destination);
}
