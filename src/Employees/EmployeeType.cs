/*
 * Employee type row; Vehicle.TypeId also points at this type.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.OrganizationUnit.Employees;

public class EmployeeType : Entity<Guid>
{
    public string Name { get; set; }
    public string Remark { get; set; }
}
