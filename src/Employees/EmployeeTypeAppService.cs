/*
 * Exposes create, read, update, delete and paged, sorted listing of employee types through the
 * framework's generic CRUD service. Create, update and delete require the permission names set
 * below. GetAllListAsync adds an unpaged list of every type.
 */
using Zalvotia.Ics.OrganizationUnit.Employees.Dtos;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.OrganizationUnit.Employees;

public class EmployeeTypeAppService : CrudAppService<EmployeeType, EmployeeTypeDto, Guid, PagedAndSortedResultRequestDto, CreateUpdateEmployeeTypeDto, CreateUpdateEmployeeTypeDto>, IEmployeeTypeAppService
{

    
    private readonly IEmployeeTypeRepository _repository;
    
    /// <summary>
    /// Only these write operations are permission-checked by the base service here.
    /// </summary>
    protected override string CreatePolicyName { get; set; } = "OrganizationUnit.EmployeeType.Create";
    protected override string UpdatePolicyName { get; set; } = "OrganizationUnit.EmployeeType.Update";
    protected override string DeletePolicyName { get; set; } = "OrganizationUnit.EmployeeType.Delete";

    public EmployeeTypeAppService(IEmployeeTypeRepository repository)
        : base(repository)
    {
        _repository = repository;
    }

    public async Task<List<EmployeeTypeDto>> GetAllListAsync()
    {
        var entities = await _repository.GetListAsync();
        // No mapping override exists in this class, so this is the base class's plain
        // object-mapper conversion.
        return await MapToGetListOutputDtosAsync(entities);
    }
}
