/*
 * An Employee's stored values as a plain settable class, without its three navigations; TeamId
 * stays nullable as on the entity.
 */
namespace Zalvotia.Ics.OrganizationUnit.Employees.Etos;

public class EmployeeEto
{
    public Guid Id { get; set; }
    public string Name { get; set; }
    public string Code { get; set; }
    public string Phone { get; set; }
    public string IdCard { get; set; }
    public string CardNo { get; set; }
    public string HeadImageUrl { get; set; }
    public Guid DepartmentId { get; set; }
    public Guid TypeId { get; set; }
    public Guid? TeamId { get; set; }
}
