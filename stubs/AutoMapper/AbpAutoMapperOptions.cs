// Stand-in for ABP's Volo.Abp.AutoMapper package: the assemblies whose profiles make the mapper.
using System.Reflection;

namespace Volo.Abp.AutoMapper;

public class AbpAutoMapperOptions
{
    public List<(Assembly Assembly, bool Validate)> Maps { get; } = [];

    public void AddMaps<TModule>(bool validate = false)
    {
        Maps.Add((typeof(TModule).Assembly, validate));
    }
}
