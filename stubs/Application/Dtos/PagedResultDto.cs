// Stand-in for ABP's Volo.Abp.Ddd.Application.Contracts package: one page of items and the count of all.
namespace Volo.Abp.Application.Dtos;

public class PagedResultDto<T>(long totalCount, IReadOnlyList<T> items) : ListResultDto<T>(items)
{
    public long TotalCount { get; set; } = totalCount;
}
