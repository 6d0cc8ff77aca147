/*
 * Body of the employee create, update and import calls. Beside the ids it carries DepartmentName
 * and TypeName, which the Employee entity has no property for; TeamId may be null.
 */
namespace Zalvotia.Ics.OrganizationUnit.Employees.Dtos;

public class CreateUpdateEmployeeDto
{
    public string Name { get; set; }
    public string Code { get; set; }
    public string Phone { get; set; }
    public string IdCard { get; set; }
    public string CardNo { get; set; }
    public string HeadImageUrl { get; set; }
    public Guid DepartmentId { get; set; }
    public Guid TypeId { get; set; }
    public Guid? TeamId { get; set; }
    public string DepartmentName { get; set; }
    public string TypeName { get; set; }
}
