/*
 * Exposes create, read, update, delete and listing of departments on top of the framework's
 * generic CRUD service, with the three write operations gated by the permission names set below.
 * Paged lists narrow rows through the name filter, and every mapped list gets each department's
 * parent name filled in from the other rows in that same list. GetAllListAsync skips paging and
 * filtering but goes through the same mapping.
 */
using Zalvotia.Ics.OrganizationUnit.Departments.Dtos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.OrganizationUnit.Departments;

public class DepartmentAppService : CrudAppService<Department, DepartmentDto, Guid, DepartmentGetListInput, CreateUpdateDepartmentDto, CreateUpdateDepartmentDto>, IDepartmentAppService
{

    
    private readonly IDepartmentRepository _repository;
    
    /// <summary>
    /// The base service checks these permissions before create, update and delete; read operations
    /// are not gated here.
    /// </summary>
    protected override string CreatePolicyName { get; set; } = "OrganizationUnit.Department.Create";
    protected override string UpdatePolicyName { get; set; } = "OrganizationUnit.Department.Update";
    protected override string DeletePolicyName { get; set; } = "OrganizationUnit.Department.Delete";

    public DepartmentAppService(IDepartmentRepository repository)
        : base(repository)
    {
        _repository = repository;
    }

    public async Task<List<DepartmentDto>> GetAllListAsync()
    {
        // Loads every department, ignoring the filter, paging and sorting.
        var entities =  await _repository.GetListAsync();
        return await MapToGetListOutputDtosAsync(entities);
    }

    protected override async Task<List<DepartmentDto>> MapToGetListOutputDtosAsync(List<Department> entities)
    {
        var mapped = ObjectMapper.Map<List<Department>, List<DepartmentDto>>(entities);
        foreach (var dto in mapped)
        {
            // A parent is found only if it is in this same list, so in a paged result a parent on
            // another page leaves ParentName as mapped.
            var parent = mapped.FirstOrDefault(x => x.Id == dto.ParentId);
            if (parent != null)
            {
                dto.ParentName = parent.Name;
            }
        }

        return mapped;
    }
    
    protected override async Task<IQueryable<Department>> CreateFilteredQueryAsync(DepartmentGetListInput input)
    {
        // A null or whitespace filter leaves the query unfiltered; otherwise "Sal" keeps names
        // containing that text.
        return (await _repository.GetQueryableAsync())
            .WhereIf(!input.Filter.IsNullOrWhiteSpace(), x => x.Name.Contains(input.Filter))
            ;
    }
    
}
