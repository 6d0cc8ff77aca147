/*
 * Employee list query built from the query string; a property is set only when its key is present,
 * so absent ids and strings stay null.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.OrganizationUnit.Employees.Dtos;

public class EmployeePagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto
{
    public Guid? DepartmentId { get; set; }
    public Guid? TypeId { get; set; }
    public string QueryString { get; set; }
    public string Filter { get; set; }
    public string Name { get; set; }
    public string Code { get; set; }
    public string IdCard { get; set; }
    public string Phone { get; set; }
}
