/*
 * Besides the department CRUD calls, it offers GetAllListAsync, which takes no input and returns a
 * plain List with no total count.
 */
using Volo.Abp.Application.Services;
using Zalvotia.Ics.OrganizationUnit.Departments.Dtos;

namespace Zalvotia.Ics.OrganizationUnit.Departments;

public interface IDepartmentAppService : ICrudAppService<DepartmentDto, Guid, DepartmentGetListInput, CreateUpdateDepartmentDto, CreateUpdateDepartmentDto>
{
    Task<List<DepartmentDto>> GetAllListAsync();
}
