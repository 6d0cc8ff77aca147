/*
 * Registers the application layer, which depends on the domain, contracts, DDD application and
 * AutoMapper modules. It sets up this module's object mapper and AutoMapper maps, and turns on
 * distributed entity events for four entity types.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application;
using Volo.Abp.AutoMapper;
using Volo.Abp.Modularity;
using Zalvotia.Ics.OrganizationUnit.Employees;
using Zalvotia.Ics.OrganizationUnit.Employees.Etos;
using Zalvotia.Ics.OrganizationUnit.Departments;
using Zalvotia.Ics.OrganizationUnit.Departments.Etos;
using Zalvotia.Ics.OrganizationUnit.Vehicles;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Entities.Events.Distributed;

namespace Zalvotia.Ics.OrganizationUnit;

[DependsOn(
    typeof(OrganizationUnitDomainModule),
    typeof(OrganizationUnitApplicationContractsModule),
    typeof(AbpDddApplicationModule),
    typeof(AbpAutoMapperModule)
)]
public class OrganizationUnitApplicationModule : AbpModule
{

    public override void ConfigureServices(ServiceConfigurationContext context)
    {

        context.Services.AddAutoMapperObjectMapper<OrganizationUnitApplicationModule>();
        Configure<AbpAutoMapperOptions>(options =>
        {
            // validate: true makes AutoMapper check the profiles in this module's assembly, so an
            // unmapped destination member fails configuration.
            options.AddMaps<OrganizationUnitApplicationModule>(validate: true);
        });

        // Each selected type publishes distributed events automatically when its entities change.
        // Its EtoMappings entry names the transfer object the entity is mapped to as the event
        // payload, which the profile's entity-to-Eto maps supply.
        Configure<AbpDistributedEntityEventOptions>(options =>
        {
            options.AutoEventSelectors.Add<Employee>();
            options.EtoMappings.Add<Employee, EmployeeEto>();

            options.AutoEventSelectors.Add<Department>();
            options.EtoMappings.Add<Department, DepartmentEto>();

            options.AutoEventSelectors.Add<EmployeeType>();
            options.EtoMappings.Add<EmployeeType, EmployeeTypeEto>();

            options.AutoEventSelectors.Add<Vehicle>();
            options.EtoMappings.Add<Vehicle, VehicleEto>();
        });
    }
}
