/*
 * Serves create, read, update, delete and list operations for department teams on top of the ABP
 * CRUD base class. Create, update and delete are guarded by named permission policies. List
 * queries are narrowed by optional department and name filters and ordered by Index by default.
 * Each resulting DTO gets its department's name from the full department list, and GetAllListAsync
 * reuses that mapping for one department's teams without paging.
 */
using Zalvotia.Ics.OrganizationUnit.Departments.Dtos;
using Volo.Abp.Application.Services;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.OrganizationUnit.Departments
{
    public class DepartmentTeamAppService : CrudAppService<DepartmentTeam, DepartmentTeamDto, Guid, DepartmentTeamGetListInput, CreateDepartmentTeamDto, UpdateDepartmentTeamDto>, IDepartmentTeamAppService
    {
        private readonly IDepartmentTeamRepository _repository;
        private readonly IDepartmentRepository _departmentRepository;
        protected override string CreatePolicyName { get; set; } = "OrganizationUnit.DepartmentTeam.Create";
        protected override string UpdatePolicyName { get; set; } = "OrganizationUnit.DepartmentTeam.Update";
        protected override string DeletePolicyName { get; set; } = "OrganizationUnit.DepartmentTeam.Delete";
        public DepartmentTeamAppService(IDepartmentTeamRepository repository, IDepartmentRepository departmentRepository) : base(repository)
        {
            _repository = repository;
            _departmentRepository = departmentRepository;
        }

        protected override async Task<IQueryable<DepartmentTeam>> CreateFilteredQueryAsync(DepartmentTeamGetListInput input)
        {
            var query = await base.CreateFilteredQueryAsync(input);
            // WhereIf adds each condition only when its input is set, so a null DepartmentId or a
            // blank Name leaves the query unfiltered. The name test is a substring match.
            return query
                .WhereIf(input.DepartmentId.HasValue, x => x.DepartmentId == input.DepartmentId)
                .WhereIf(!input.Name.IsNullOrWhiteSpace(), x => x.Name.Contains(input.Name));
        }

        protected override IQueryable<DepartmentTeam> ApplyDefaultSorting(IQueryable<DepartmentTeam> query)
        {
            // Orders teams ascending by Index whenever the base class falls back to default
            // sorting.
            return query.OrderBy(x => x.Index);
           
        }

        protected override async Task<List<DepartmentTeamDto>> MapToGetListOutputDtosAsync(List<DepartmentTeam> entities)
        {
            if (entities == null)
            {
                return null;
            }

            if (entities.Count == 0)
            {
                return new List<DepartmentTeamDto>();
            }

            var dtos = ObjectMapper.Map<List<DepartmentTeam>, List<DepartmentTeamDto>>(entities);
            // Loads every department once per call, not once per team, and matches each DTO in
            // memory. A team whose department is not found keeps DepartmentName unset.
            var departments = await _departmentRepository.GetListAsync();
            foreach (var dto in dtos)
            {
                var department = departments.FirstOrDefault(x => x.Id == dto.DepartmentId);
                if (department != null)
                    dto.DepartmentName = department.Name;
            }
            return dtos;
        }

        public async Task<ListResultDto<DepartmentTeamDto>> GetAllListAsync(Guid departmentId)
        {
            // Fetches all of the department's teams without details or paging, so an unknown id
            // yields an empty list.
            var departmentTeams = await _repository.GetListAsync(x => x.DepartmentId == departmentId, includeDetails: false);

            return new ListResultDto<DepartmentTeamDto>(
                await MapToGetListOutputDtosAsync(departmentTeams)
            );
        }
    }
}
