/*
 * Employee row linked by plain id columns to a department, an employee type and an optional team
 * (TeamId is nullable). Its three navigation properties are get-only, and nothing in this class
 * assigns them.
 */
using Volo.Abp.Domain.Entities;
using Zalvotia.Ics.OrganizationUnit.Departments;

namespace Zalvotia.Ics.OrganizationUnit.Employees;

public class Employee : Entity<Guid>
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
    public EmployeeType EmployeeType { get; }
    public Department Department { get; }
    public DepartmentTeam Team { get; }
}
