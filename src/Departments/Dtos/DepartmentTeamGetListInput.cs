/*
 * Team list query; DepartmentId is nullable, so leaving out its query key leaves it null.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.OrganizationUnit.Departments.Dtos;

public class DepartmentTeamGetListInput : PagedAndSortedResultRequestDto
{
    public Guid? DepartmentId { get; set; }
    public string Name { get; set; }
}
