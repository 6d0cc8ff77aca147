/*
 * Vehicle row linked by id columns to an employee type and a department. Its two navigation
 * properties are get-only, and nothing in this class assigns them.
 */
using Volo.Abp.Domain.Entities;
using Zalvotia.Ics.OrganizationUnit.Departments;
using Zalvotia.Ics.OrganizationUnit.Employees;

namespace Zalvotia.Ics.OrganizationUnit.Vehicles;

public class Vehicle : Entity<Guid>
{
    public string Name { get; set; }
    public string Code { get; set; }
    /// <summary>
    /// A vehicle's type is an employee type.
    /// </summary>
    public Guid TypeId { get; set; }
    public Guid DepartmentId { get; set; }
    /// <summary>
    /// Named VehicleType but typed EmployeeType; it pairs with TypeId.
    /// </summary>
    public EmployeeType VehicleType { get; }
    public Department Department { get; }
}
