/*
 * Carries a Department's stored values as a plain class without its Parent navigation.
 */
namespace Zalvotia.Ics.OrganizationUnit.Departments.Etos;

public class DepartmentEto
{
    public Guid Id { get; set; }
    public string Name { get; set; }
    public Guid ParentId { get; set; }
    public string Remark { get; set; }
}
