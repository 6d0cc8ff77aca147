/*
 * Defines the AutoMapper maps between this module's entities, their read DTOs, their event
 * transfer objects and their create or update inputs. Display names on the read DTOs come from
 * related navigation entities. Input maps are checked against every destination member when the
 * module validates its maps.
 */
using AutoMapper;
using Zalvotia.Ics.OrganizationUnit.Employees;
using Zalvotia.Ics.OrganizationUnit.Employees.Dtos;
using Zalvotia.Ics.OrganizationUnit.Employees.Etos;
using Zalvotia.Ics.OrganizationUnit.Vehicles;
using Zalvotia.Ics.OrganizationUnit.Vehicles.Dtos;
using Zalvotia.Ics.OrganizationUnit.Departments;
using Zalvotia.Ics.OrganizationUnit.Departments.Dtos;
using Zalvotia.Ics.OrganizationUnit.Departments.Etos;

namespace Zalvotia.Ics.OrganizationUnit;

public class OrganizationUnitApplicationAutoMapperProfile : Profile
{
    public OrganizationUnitApplicationAutoMapperProfile()
    {
        // Each name is read from the related entity. If that navigation is null, for example an
        // employee whose Department was not loaded, the DTO gets an empty string rather than null.
        CreateMap<Employee, EmployeeDto>().ForMember(x => x.TypeName, options => options.MapFrom((src, dest) =>
        {
            return src.EmployeeType?.Name ?? string.Empty;
        })).ForMember(x=>x.DepartmentName, options => options.MapFrom((src, dest) =>
        {
            return src.Department?.Name ?? string.Empty;
        })).ForMember(x=>x.TeamName, options => options.MapFrom((src, dest) =>
        {
           return src.Team?.Name ?? string.Empty;
        }))
        .ForMember(x=>x.AutoId, options =>
        {
            // AutoId is not filled by this map, so it keeps the DTO's default value.
            options.Ignore();
        });
        CreateMap<Employee, EmployeeEto>();
        // MemberList.Destination makes validation require every Employee member to be mapped or
        // ignored. DepartmentName and TypeName on the input are excluded from source member
        // checks.
        CreateMap<CreateUpdateEmployeeDto, Employee>(MemberList.Destination).ForSourceMember(x => x.DepartmentName, x => x.DoNotValidate()).ForSourceMember(x => x.TypeName, x => x.DoNotValidate());

        // Vehicle names follow the same rule: a null VehicleType or Department yields an empty
        // string.
        CreateMap<Vehicle, VehicleDto>().ForMember(x => x.TypeName, options =>
        {
            options.MapFrom((src, dest) =>
            {
                return src.VehicleType?.Name ?? string.Empty;
            });
        }).ForMember(x=>x.DepartmentName, options =>options.MapFrom((src,dest)=>
        {
            return src.Department?.Name ?? string.Empty;
        }));
        CreateMap<Vehicle, VehicleEto>();
        CreateMap<CreateUpdateVehicleDto, Vehicle>(MemberList.Destination);

        CreateMap<EmployeeType, EmployeeTypeDto>();
        CreateMap<EmployeeType, EmployeeTypeEto>();
        CreateMap<CreateUpdateEmployeeTypeDto, EmployeeType>(MemberList.Destination);

        // A department without a loaded Parent, such as a top-level one, gets an empty ParentName.
        CreateMap<Department, DepartmentDto>().ForMember(x => x.ParentName, options => options.MapFrom((src, dest) =>
        {
            return src.Parent?.Name ?? string.Empty;
        }));
        CreateMap<Department, DepartmentEto>();
        CreateMap<CreateUpdateDepartmentDto, Department>(MemberList.Destination);

        // DepartmentName is ignored here, so this map leaves it at its default.
        CreateMap<DepartmentTeam, DepartmentTeamDto>().ForMember(x=>x.DepartmentName, opts => { opts.Ignore(); });
        CreateMap<CreateDepartmentTeamDto, DepartmentTeam>(MemberList.Destination);
        CreateMap<UpdateDepartmentTeamDto, DepartmentTeam>(MemberList.Destination);
    }
}
