/*
 * Query-string input of the department list: paging, sorting and a Filter text.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.OrganizationUnit.Departments.Dtos;

public class DepartmentGetListInput : PagedAndSortedResultRequestDto
{
    public string Filter { get; set; }
}
