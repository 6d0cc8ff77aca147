using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.OrganizationUnit.Departments;

public class Department : Entity<Guid>
{
    public string Name { get; set; }
    /// <summary>
    /// Guid.Empty for a top department.
    /// </summary>
    public Guid ParentId { get; set; }
    public string Remark { get; set; }
    public Department Parent { get; }
}
