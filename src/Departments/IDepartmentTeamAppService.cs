/*
 * Team CRUD service with separate create and update inputs. It also has GetAllListAsync, which
 * takes a departmentId and returns teams wrapped in a ListResultDto rather than a page.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.OrganizationUnit.Departments.Dtos;

namespace Zalvotia.Ics.OrganizationUnit.Departments;

public interface IDepartmentTeamAppService : ICrudAppService<DepartmentTeamDto, Guid, DepartmentTeamGetListInput, CreateDepartmentTeamDto, UpdateDepartmentTeamDto>
{
    Task<ListResultDto<DepartmentTeamDto>> GetAllListAsync(Guid departmentId);
}
