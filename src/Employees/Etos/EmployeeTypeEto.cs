/*
 * An EmployeeType's stored values as a plain class with a settable Id.
 */
namespace Zalvotia.Ics.OrganizationUnit.Employees.Etos;

public class EmployeeTypeEto
{
    public Guid Id { get; set; }
    public string Name { get; set; }
    public string Remark { get; set; }
}
