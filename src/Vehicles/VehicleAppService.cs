/*
 * Provides create, read, update, delete and paged listing of vehicles through the ABP CRUD base
 * service, with permission names for writes. Listing narrows the base query by department, type,
 * name and code. After mapping each page to DTOs, it fills every DTO's type and department names
 * by matching ids against full lists loaded from the employee type and department repositories.
 */
using Zalvotia.Ics.OrganizationUnit.Departments;
using Zalvotia.Ics.OrganizationUnit.Employees;
using Zalvotia.Ics.OrganizationUnit.Vehicles.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.OrganizationUnit.Vehicles
{
    public class VehicleAppService : CrudAppService<
        Vehicle,
        VehicleDto,
        Guid,
        VehiclePagedAndSortedResultRequestDto,
        CreateUpdateVehicleDto,
        CreateUpdateVehicleDto>,
        IVehicleAppService
    {

        private readonly IVehicleRepository _repository;
        private readonly IEmployeeTypeRepository _employeeTypeRepository;
        private readonly IDepartmentRepository _departmentRepository;

        /// <summary>
        /// The base class checks these permission names before the matching create, update or
        /// delete runs.
        /// </summary>
        protected override string CreatePolicyName { get; set; } = "OrganizationUnit.Vehicle.Create";
        protected override string UpdatePolicyName { get; set; } = "OrganizationUnit.Vehicle.Update";
        protected override string DeletePolicyName { get; set; } = "OrganizationUnit.Vehicle.Delete";

        public VehicleAppService(IVehicleRepository repository, IEmployeeTypeRepository employeeTypeRepository, IDepartmentRepository departmentRepository)
            : base(repository)
        {
            _repository = repository;
            _employeeTypeRepository = employeeTypeRepository;
            _departmentRepository = departmentRepository;
        }

        protected override async Task<IQueryable<Vehicle>> CreateFilteredQueryAsync(VehiclePagedAndSortedResultRequestDto input)
        {
            // Each WhereIf adds its predicate only when its condition holds, so a null or empty
            // Guid or an empty string leaves that field unfiltered; name and code match as
            // substrings, e.g. Code "AB" matches "XAB1".
            return (await base.CreateFilteredQueryAsync(input))
                .WhereIf(
                    input.DepartmentId != null && input.DepartmentId != Guid.Empty,
                    x => x.DepartmentId == input.DepartmentId)
                .WhereIf(
                    input.TypeId != null && input.TypeId != Guid.Empty,
                    x => x.TypeId == input.TypeId)
                .WhereIf(
                    !string.IsNullOrEmpty(input.Name),
                    x => x.Name.Contains(input.Name)
                    )
                .WhereIf(
                    !string.IsNullOrEmpty(input.Code),
                    x => x.Code.Contains(input.Code)
                    );
        }

        protected override async Task<List<VehicleDto>> MapToGetListOutputDtosAsync(List<Vehicle> entities)
        {
            // Both lists are loaded whole, once per call, and the lookups below scan them in
            // memory for each DTO.
            var employeeTypes = await _employeeTypeRepository.GetListAsync();
            var departments = await _departmentRepository.GetListAsync();

            var dtos = await base.MapToGetListOutputDtosAsync(entities);

            foreach(var dto in dtos)
            {
                
                // An empty id, or an id with no matching record, leaves the name unset instead of
                // failing.
                if (dto.TypeId != Guid.Empty)
                {
                    var type = employeeTypes.FirstOrDefault(x => x.Id == dto.TypeId);
                    if(type!=null)
                        dto.TypeName = type.Name;
                        
                }

                if (dto.DepartmentId != Guid.Empty)
                {
                    var dp = departments.FirstOrDefault(x => x.Id == dto.DepartmentId);
                    if(dp!=null)
                        dto.DepartmentName = dp.Name;
                }
            }

            // DTOs keep the order and count the base mapping produced.
            return dtos;

        }

    }
}
