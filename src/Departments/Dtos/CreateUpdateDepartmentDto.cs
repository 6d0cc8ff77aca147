/*
 * JSON body shared by the department create and update calls.
 */
namespace Zalvotia.Ics.OrganizationUnit.Departments.Dtos;

public class CreateUpdateDepartmentDto
{
    public string Name { get; set; }
    public Guid ParentId { get; set; }
    public string Remark { get; set; }
}
