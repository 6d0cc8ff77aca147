/*
 * JSON body of PUT /api/app/department-team/{id}, with the same fields as the create body.
 */
namespace Zalvotia.Ics.OrganizationUnit.Departments.Dtos;

public class UpdateDepartmentTeamDto
{
    public Guid DepartmentId { get; set; }
    public string Name { get; set; }
    public int Index { get; set; }
}
