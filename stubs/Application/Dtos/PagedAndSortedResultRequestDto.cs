// Stand-in for ABP's Volo.Abp.Ddd.Application.Contracts package: paging and sorting of a list request.
namespace Volo.Abp.Application.Dtos;

public class PagedAndSortedResultRequestDto
{
    public int SkipCount { get; set; }
    public int MaxResultCount { get; set; } = 10;
    public string Sorting { get; set; }
}
