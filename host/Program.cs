/*
 * Boots the ABP module tree rooted at OrganizationUnitHostModule. It then turns authorization and
 * not-found exceptions into 403 and 404 JSON replies. Finally it maps CRUD routes under /api/app
 * for five services, adding a few extra routes to some of them.
 */
using Volo.Abp.Authorization;
using Volo.Abp.Domain.Entities;
using Zalvotia.Ics.OrganizationUnit;
using Zalvotia.Ics.OrganizationUnit.Departments;
using Zalvotia.Ics.OrganizationUnit.Departments.Dtos;
using Zalvotia.Ics.OrganizationUnit.Employees;
using Zalvotia.Ics.OrganizationUnit.Employees.Dtos;
using Zalvotia.Ics.OrganizationUnit.Enums;
using Zalvotia.Ics.OrganizationUnit.Vehicles;
using Zalvotia.Ics.OrganizationUnit.Vehicles.Dtos;
using Volo.Abp.Application.Dtos;

var builder = WebApplication.CreateBuilder(args);
// Each module registers its services here, before Build makes the service collection read-only.
var application = await builder.Services.AddApplicationAsync<OrganizationUnitHostModule>();
var app = builder.Build();
// Runs the modules' initialization hooks, such as the EF Core module's database creation, which
// need the built provider.
await application.InitializeAsync(app.Services);

// Wraps the rest of the pipeline, endpoint execution included; any other exception propagates
// unchanged.
app.Use(async (context, next) =>
{
    try
    {
        await next();
    }
    catch (Exception e) when (e is AbpAuthorizationException or EntityNotFoundException)
    {
        // Only the two filtered types get here, so anything that is not an authorization failure
        // is a missing entity; the body is {"error": message}.
        context.Response.StatusCode = e is AbpAuthorizationException ? 403 : 404;
        await context.Response.WriteAsJsonAsync(new { error = e.Message });
    }
});

// The {id:guid} constraint keeps "all-list" from matching the single-item route.
app.MapCrud<IDepartmentAppService, DepartmentDto, DepartmentGetListInput, CreateUpdateDepartmentDto, CreateUpdateDepartmentDto>("department")
    .MapGet("all-list", (IDepartmentAppService service) => service.GetAllListAsync());
app.MapCrud<IDepartmentTeamAppService, DepartmentTeamDto, DepartmentTeamGetListInput, CreateDepartmentTeamDto, UpdateDepartmentTeamDto>("department-team")
    .MapGet("all-list/{departmentId:guid}", (IDepartmentTeamAppService service, Guid departmentId) => service.GetAllListAsync(departmentId));
// Kept in a variable because three more routes hang off the employee group.
var employee = app.MapCrud<IEmployeeAppService, EmployeeDto, EmployeePagedAndSortedResultRequestDto, CreateUpdateEmployeeDto, CreateUpdateEmployeeDto>("employee");
employee.MapPost("create-update", (IEmployeeAppService service, CreateUpdateEmployeeDto input) => service.CreateUpdateAsync(input));
// The list is read from the JSON body and field from the query string, e.g. ?field=Phone; with no
// field given, Name is used.
employee.MapPost("import", (IEmployeeAppService service, List<CreateUpdateEmployeeDto> input, EmployeeImportKeyField field = EmployeeImportKeyField.Name) => service.ImportAsync(input, field));
employee.MapGet("all-list", (IEmployeeAppService service) => service.GetAllListAsync());
// The base PagedAndSortedResultRequestDto is the list input, so this list takes only SkipCount,
// MaxResultCount and Sorting.
app.MapCrud<IEmployeeTypeAppService, EmployeeTypeDto, PagedAndSortedResultRequestDto, CreateUpdateEmployeeTypeDto, CreateUpdateEmployeeTypeDto>("employee-type")
    .MapGet("all-list", (IEmployeeTypeAppService service) => service.GetAllListAsync());
app.MapCrud<IVehicleAppService, VehicleDto, VehiclePagedAndSortedResultRequestDto, CreateUpdateVehicleDto, CreateUpdateVehicleDto>("vehicle");

app.Run();
