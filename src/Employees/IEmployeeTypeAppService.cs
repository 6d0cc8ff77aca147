/*
 * Employee-type CRUD service whose list input is the base PagedAndSortedResultRequestDto, plus
 * GetAllListAsync, which takes no input and returns a plain List.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.OrganizationUnit.Employees.Dtos;

namespace Zalvotia.Ics.OrganizationUnit.Employees;

public interface IEmployeeTypeAppService : ICrudAppService<EmployeeTypeDto, Guid, PagedAndSortedResultRequestDto, CreateUpdateEmployeeTypeDto, CreateUpdateEmployeeTypeDto>
{
    Task<List<EmployeeTypeDto>> GetAllListAsync();
}
