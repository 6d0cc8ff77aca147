/*
 * A department as the department endpoints return it; ParentName has no counterpart column on the
 * Department entity.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.OrganizationUnit.Departments.Dtos;

public class DepartmentDto : EntityDto<Guid>
{
    public string Name { get; set; }
    public Guid ParentId { get; set; }
    public string ParentName { get; set; }
    public string Remark { get; set; }
}
