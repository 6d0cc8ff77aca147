/*
 * A team as the department-team endpoints return it; DepartmentName has no counterpart on the
 * DepartmentTeam entity.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.OrganizationUnit.Departments.Dtos;

public class DepartmentTeamDto : EntityDto<Guid>
{
    public Guid DepartmentId { get; set; }
    public string DepartmentName { get; set; }
    public string Name { get; set; }
    public int Index { get; set; }
}
