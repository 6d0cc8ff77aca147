/*
 * A team row that refers to its department by DepartmentId alone, with no navigation.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.OrganizationUnit.Departments;

public class DepartmentTeam : Entity<Guid>
{
    public Guid DepartmentId { get; set; }
    public string Name { get; set; }
    public int Index { get; set; }
}
