/*
 * Beyond the employee CRUD calls, it offers a CreateUpdateAsync that takes one body and returns an
 * EmployeeDto. It also has a bulk ImportAsync keyed on an EmployeeImportKeyField that defaults to
 * Name, and an unpaged GetAllListAsync wrapped in a ListResultDto.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.OrganizationUnit.Employees.Dtos;
using Zalvotia.Ics.OrganizationUnit.Enums;

namespace Zalvotia.Ics.OrganizationUnit.Employees;

public interface IEmployeeAppService : ICrudAppService<EmployeeDto, Guid, EmployeePagedAndSortedResultRequestDto, CreateUpdateEmployeeDto, CreateUpdateEmployeeDto>
{
    Task<EmployeeDto> CreateUpdateAsync(CreateUpdateEmployeeDto input);
    Task ImportAsync(List<CreateUpdateEmployeeDto> input, EmployeeImportKeyField field = EmployeeImportKeyField.Name);
    Task<ListResultDto<EmployeeDto>> GetAllListAsync();
}
