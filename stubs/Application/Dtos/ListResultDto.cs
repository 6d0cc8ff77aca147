// Stand-in for ABP's Volo.Abp.Ddd.Application.Contracts package: a list of items.
namespace Volo.Abp.Application.Dtos;

public class ListResultDto<T>
{
    public IReadOnlyList<T> Items { get; set; }

    public ListResultDto()
    {
    }

    public ListResultDto(IReadOnlyList<T> items)
    {
        Items = items;
    }
}
