/*
 * An employee type as its endpoints return it, with the Id from EntityDto.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.OrganizationUnit.Employees.Dtos;

public class EmployeeTypeDto : EntityDto<Guid>
{
    public string Name { get; set; }
    public string Remark { get; set; }
}
