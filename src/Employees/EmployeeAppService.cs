/*
 * An ABP CRUD application service for Employee records that adds filtered paging, fills in type,
 * department and team names on output DTOs, upserts by name, and bulk-imports rows. List requests
 * pass through CreateFilteredQueryAsync and then MapToGetListOutputDtosAsync, which loads each
 * lookup table once per call and joins names in memory. Single reads use MapToGetOutputDtoAsync,
 * which queries the type and department per entity. ImportAsync loads departments, types and
 * employees up front and matches each row on one key field. It creates missing departments and
 * types as it goes, then inserts or updates the employee.
 */
using Zalvotia.Ics.OrganizationUnit.Departments;
using Zalvotia.Ics.OrganizationUnit.Departments.Dtos;
using Zalvotia.Ics.OrganizationUnit.Employees.Dtos;
using Zalvotia.Ics.OrganizationUnit.Enums;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.OrganizationUnit.Employees
{
    /// <summary>
    /// The same CreateUpdateEmployeeDto serves as both the create and the update input, and
    /// entities are keyed by Guid.
    /// </summary>
    public class EmployeeAppService : CrudAppService<
            Employee,
            EmployeeDto,
            Guid,
            EmployeePagedAndSortedResultRequestDto, 
            CreateUpdateEmployeeDto,
            CreateUpdateEmployeeDto>,
        IEmployeeAppService
    {
        /// <summary>
        /// Holds the same instance handed to the base class, typed as IEmployeeRepository so that
        /// GetByNameAsync can be called.
        /// </summary>
        private readonly IEmployeeRepository _repository;
        private readonly IEmployeeTypeRepository _employeeTypeRepository;
        private readonly IDepartmentRepository _departmentRepository;
        /// <summary>
        /// Import creates new departments and types through these services' CreateAsync and reads
        /// their full lists through GetAllListAsync, rather than through the repositories.
        /// </summary>
        private readonly IDepartmentAppService _departmentService;
        private readonly IEmployeeTypeAppService _employeeTypeService;
        private readonly IDepartmentTeamRepository _teamRepository;

        /// <summary>
        /// The base CRUD methods check these names, and ImportAsync also checks them itself, once
        /// per row, through CheckPolicyAsync.
        /// </summary>
        protected override string CreatePolicyName { get; set; } = "OrganizationUnit.Employee.Create";
        protected override string UpdatePolicyName { get; set; } = "OrganizationUnit.Employee.Update";
        protected override string DeletePolicyName { get; set; } = "OrganizationUnit.Employee.Delete";
        public EmployeeAppService(
            IEmployeeRepository repository,
            IEmployeeTypeRepository employeeTypeRepository,
            IDepartmentRepository departmentRepository,
            IDepartmentAppService departmentService,
            IEmployeeTypeAppService employeeTypeService,
            IDepartmentTeamRepository teamRepository
            ) : base(repository)
        {
            _repository = repository;
            _employeeTypeRepository = employeeTypeRepository;
            _departmentRepository = departmentRepository;
            _departmentService = departmentService;
            _employeeTypeService = employeeTypeService;
            _teamRepository = teamRepository;
        }

        /// <summary>
        /// Each WhereIf applies only when its input is set, and all active filters combine with
        /// AND. A null or Guid.Empty DepartmentId or TypeId means no filter. For example,
        /// QueryString "13" keeps rows whose name, code or phone contains "13"; adding Name "Li"
        /// then also requires "Li" in the name. Filter and Name both test Name.
        /// </summary>
        protected override async Task<IQueryable<Employee>> CreateFilteredQueryAsync(EmployeePagedAndSortedResultRequestDto input)
        {
            var entityQueryable = await base.CreateFilteredQueryAsync(input);

            return entityQueryable
                .WhereIf(input.DepartmentId != null && input.DepartmentId != Guid.Empty, x => x.DepartmentId == input.DepartmentId)
                .WhereIf(input.TypeId != null && input.TypeId != Guid.Empty, x => x.TypeId == input.TypeId)
                .WhereIf(!String.IsNullOrEmpty(input.QueryString), x => x.Name.Contains(input.QueryString) || x.Code.Contains(input.QueryString) || x.Phone.Contains(input.QueryString))
                .WhereIf(!String.IsNullOrEmpty(input.Filter), x => x.Name.Contains(input.Filter))
                .WhereIf(!String.IsNullOrEmpty(input.Name), x => x.Name.Contains(input.Name))
                .WhereIf(!String.IsNullOrEmpty(input.Code), x => x.Code.Contains(input.Code))
                .WhereIf(!String.IsNullOrEmpty(input.IdCard), x => x.IdCard.Contains(input.IdCard))
                .WhereIf(!String.IsNullOrEmpty(input.Phone), x => x.Phone.Contains(input.Phone))
                ;
        }
        /// <summary>
        /// Loads every type, department and team once per call, so the cost follows table size
        /// rather than page size. Each DTO is then filled from these in-memory lists.
        /// </summary>
        protected override async Task<List<EmployeeDto>> MapToGetListOutputDtosAsync(List<Employee> entities)
        {
            var employeeTypeList = await _employeeTypeRepository.GetListAsync();
            var departmentList = await _departmentRepository.GetListAsync();
            var teamList = await _teamRepository.GetListAsync();

            var dtoList = entities.Select(entity =>
            {
                // Uses the synchronous base mapping per entity, so the async override below is not
                // used for lists.
                return base.MapToGetOutputDto(entity);
            }).ToList();


            foreach (var dto in dtoList)
            {
                // Guid.Empty counts as unset. An id with no matching row leaves the name as it was
                // mapped.
                if (dto.TypeId != Guid.Empty)
                {
                    var type = employeeTypeList.FirstOrDefault(x => x.Id == dto.TypeId);
                    if (type != null)
                    {
                        dto.TypeName = type.Name;
                    }
                }

                if (dto.DepartmentId != Guid.Empty)
                {
                    var department = departmentList.FirstOrDefault(x => x.Id == dto.DepartmentId);
                    if (department != null)
                    {
                        dto.DepartmentName = department.Name;
                    }
                }

                // TeamId is nullable, so null rather than Guid.Empty marks an employee without a
                // team.
                if(dto.TeamId!=null)
                {
                    var team = teamList.FirstOrDefault(x => x.Id == dto.TeamId);
                    if (team != null)
                    {
                        dto.TeamName = team.Name;
                    }
                }
            }

            return dtoList;
        }

        /// <summary>
        /// Runs one query per lookup for a single entity. Unlike the list mapping, it does not fill
        /// TeamName.
        /// </summary>
        protected override async Task<EmployeeDto> MapToGetOutputDtoAsync(Employee entity)
        {
            var dto = await base.MapToGetOutputDtoAsync(entity);
            if (dto.TypeId != Guid.Empty)
            {
                var type = await _employeeTypeRepository.FirstOrDefaultAsync(x => x.Id == dto.TypeId);
                if (type != null)
                {
                    dto.TypeName = type.Name;
                }
            }

            if (dto.DepartmentId != Guid.Empty)
            {
                var department = await _departmentRepository.FirstOrDefaultAsync(x => x.Id == dto.DepartmentId);
                if (department != null)
                {
                    dto.DepartmentName = department.Name;
                }
            }



            return dto;
        }

        /// <summary>
        /// Routes through the override above, so the returned DTO carries TypeName and
        /// DepartmentName.
        /// </summary>
        public override async Task<EmployeeDto> GetAsync(Guid id)
        {
            var employee = await GetEntityByIdAsync(id);
            return await MapToGetOutputDtoAsync(employee);
        }

        /// <summary>
        /// Upserts keyed on Name. If GetByNameAsync finds nothing, a new employee is created.
        /// Otherwise the found employee's Id is updated with the whole input.
        /// </summary>
        public virtual async Task<EmployeeDto> CreateUpdateAsync(CreateUpdateEmployeeDto input)
        {

            var employee = await _repository.GetByNameAsync(input.Name);
            if (employee == null)
            {
                return await CreateAsync(input);
            }
            else
            {
                return await UpdateAsync(employee.Id, input);
            }
        }

        /// <summary>
        /// Each row is matched by exact equality on one key field, which defaults to Name. With
        /// Phone as the key, a row whose phone equals an existing employee's phone updates that
        /// employee even if the names differ.
        /// </summary>
        public virtual async Task ImportAsync(List<CreateUpdateEmployeeDto> input,
            EmployeeImportKeyField field= EmployeeImportKeyField.Name)
        {
            Logger.LogInformation($"EmployeeAppService.ImportAsync {input.Count}");
            var departmentList = await _departmentService.GetAllListAsync() ;
            // Null lists are replaced by empty ones, so the later Add calls for newly created
            // entries work.
            if(departmentList==null)
            {
                departmentList = new List<DepartmentDto>();
            }
            var typeList = await _employeeTypeService.GetAllListAsync();
            if (typeList == null)
            {
                typeList = new List<EmployeeTypeDto>();
            }

            //过滤去重
            var dicEmployee = new Dictionary<Guid,bool>();
            // Loads the whole employee table. Rows inserted during the import are appended to it,
            // so later rows can match them.
            var employeeList = await _repository.GetListAsync();

            foreach (var item in input)
            {
                //1，存在更新
                //2，不存在新建
                var employee = employeeList
                    .WhereIf(field == EmployeeImportKeyField.Name, x => x.Name == item.Name)
                    .WhereIf(field == EmployeeImportKeyField.Phone, x => x.Phone == item.Phone)
                    .WhereIf(field == EmployeeImportKeyField.IdCard, x => x.IdCard == item.IdCard)
                    .FirstOrDefault();

                var isNew = false;
                if (employee == null)
                {
                    // A failed permission check throws at the first new row. Any rows written
                    // before that point stay written.
                    await CheckPolicyAsync(CreatePolicyName);
                    Logger.LogInformation($"{item.Name} 不存在");
                    employee = ObjectMapper.Map<CreateUpdateEmployeeDto, Employee>(item);
                    isNew = true;
                    
                }
                else
                {
                    //以前已存在

                    if (dicEmployee.ContainsKey(employee.Id))
                    {
                        // dicEmployee records every id handled in this import, so the first row
                        // for an employee wins. For example, with two new rows both named "Ann"
                        // and Name as key, row one is inserted and appended to employeeList. Row
                        // two then finds it, hits the dictionary, and is skipped.
                        Logger.LogInformation($"{item.Name} 去重");
                        continue;  //去重
                    }
                    await CheckPolicyAsync(UpdatePolicyName);
                    Logger.LogInformation($"{item.Name} 已存在,{item.HeadImageUrl},{item.DepartmentName}");
                    // Phone, name, ID card and card number are overwritten even when the incoming
                    // value is empty. The head image changes only when a value is supplied.
                    // Department and type change only when names are given below.
                    employee.Phone = item.Phone;
                    employee.Name = item.Name;
                    employee.IdCard = item.IdCard;
                    employee.CardNo = item.CardNo;
                    if (!String.IsNullOrEmpty(item.HeadImageUrl))
                    {
                        employee.HeadImageUrl = item.HeadImageUrl;
                    }
                    //修改                  
                }
                //科室
                if (!String.IsNullOrEmpty(item.DepartmentName))
                {
                    // Departments are matched by exact name. A missing one is created with
                    // ParentId Guid.Empty and added to the cached list, so later rows naming it
                    // reuse it instead of creating another.
                    var department = departmentList.FirstOrDefault(x => x.Name == item.DepartmentName);
                    if (department == null)
                    {                   
                        department = await _departmentService.CreateAsync(new CreateUpdateDepartmentDto() { Name = item.DepartmentName, ParentId = Guid.Empty, Remark = "" });
                        departmentList.Add(department);
                    }
                    employee.DepartmentId = department.Id;
                }
                //类型
                if (!String.IsNullOrEmpty(item.TypeName))
                {
                    // Works the same way as departments: matched by exact name, created on a miss,
                    // and cached for later rows.
                    var type = typeList.FirstOrDefault(x => x.Name == item.TypeName);
                    if (type == null)
                    {
                        type = await _employeeTypeService.CreateAsync(new CreateUpdateEmployeeTypeDto() { Name = item.TypeName, Remark = "" });
                        typeList.Add(type);
                    }
                    employee.TypeId = type.Id;
                 
                }

                if (isNew)
                {
                    // The inserted entity is used afterwards for its Id, which goes into
                    // dicEmployee and the matching list.
                    employee = await _repository.InsertAsync(employee);
                    employeeList.Add(employee);
                }
                else
                {
                    employee = await _repository.UpdateAsync(employee);
                }

                // An updated id cannot already be present here, because such rows left through
                // continue above.
                dicEmployee.Add(employee.Id,isNew);
            }
        }

        /// <summary>
        /// Returns every employee, unpaged and unfiltered, with type, department and team names
        /// filled in by the list mapping.
        /// </summary>
        public virtual async Task<ListResultDto<EmployeeDto>> GetAllListAsync()
        {
            var list = await _repository.GetListAsync();
            return new ListResultDto<EmployeeDto>
            {
                Items = await MapToGetListOutputDtosAsync(list)
            };
        }
    }
}
