using System.ComponentModel;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.OrganizationUnit;

public static class CrudEndpointRouteBuilderExtensions
{
    /// <summary>
    /// Serves the five calls of a CRUD app service at /api/app/{name}. The list input comes from the
    /// query string, every field optional; create and update take a JSON body.
    /// </summary>
    public static RouteGroupBuilder MapCrud<TService, TDto, TGetListInput, TCreateInput, TUpdateInput>(this IEndpointRouteBuilder endpoints, string name)
        where TService : ICrudAppService<TDto, Guid, TGetListInput, TCreateInput, TUpdateInput>
        where TGetListInput : new()
    {
        var group = endpoints.MapGroup("/api/app/" + name);
        group.MapGet("", (TService service, HttpRequest request) => service.GetListAsync(FromQuery<TGetListInput>(request.Query)));
        group.MapGet("{id:guid}", (TService service, Guid id) => service.GetAsync(id));
        group.MapPost("", (TService service, TCreateInput input) => service.CreateAsync(input));
        group.MapPut("{id:guid}", (TService service, Guid id, TUpdateInput input) => service.UpdateAsync(id, input));
        group.MapDelete("{id:guid}", (TService service, Guid id) => service.DeleteAsync(id));
        return group;
    }

    private static T FromQuery<T>(IQueryCollection query) where T : new()
    {
        var input = new T();
        foreach (var property in typeof(T).GetProperties().Where(p => p.CanWrite && query.ContainsKey(p.Name)))
        {
            property.SetValue(input, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(query[property.Name]));
        }
        return input;
    }
}
