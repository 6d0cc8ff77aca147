/*
 * Integration tests that start the host module in-process on a fresh SQLite file and call its
 * application services from the DI container. Each test runs StartAsync from InitializeAsync,
 * which passes the connection string and the granted permission names in through in-memory
 * configuration, and DisposeAsync shuts the application down and deletes the file. Published
 * distributed events reach RecordingEventHandler<T>, which appends them to the shared _events
 * list, so tests can assert which events were published and in what order. The permission test
 * restarts the application with a narrower grant list.
 */
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Authorization;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Entities.Events.Distributed;
using Volo.Abp.EventBus.Distributed;
using Xunit;
using Zalvotia.Ics.OrganizationUnit.Departments;
using Zalvotia.Ics.OrganizationUnit.Employees;
using Zalvotia.Ics.OrganizationUnit.Employees.Etos;
using Zalvotia.Ics.OrganizationUnit.Enums;
using Zalvotia.Ics.OrganizationUnit.Vehicles;

namespace Zalvotia.Ics.OrganizationUnit;

/// <summary>
/// Builds the application as the host joins it, on a SQLite file of each test's own.
/// </summary>
public class OrganizationUnitTests : IAsyncLifetime
{
    /// <summary>
    /// xUnit creates a new instance for each test, so every test gets its own GUID-named database
    /// file under the temp folder and no data leaks between tests.
    /// </summary>
    private readonly string _database = Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid()}.db");
    /// <summary>
    /// Registered as a singleton in StartAsync, so every RecordingEventHandler&lt;T&gt; the bus
    /// resolves appends to this same list.
    /// </summary>
    private readonly List<object> _events = [];
    private IAbpApplicationWithInternalServiceProvider _application;

    /// <summary>
    /// Grants all 15 write permissions (5 entities times 3 actions), e.g.
    /// "OrganizationUnit.Employee.Delete", so only the permission test meets a refusal.
    /// </summary>
    public Task InitializeAsync() => StartAsync(
        from entity in new[] { "Department", "DepartmentTeam", "Employee", "EmployeeType", "Vehicle" }
        from action in new[] { "Create", "Update", "Delete" }
        select $"OrganizationUnit.{entity}.{action}");

    private async Task StartAsync(IEnumerable<string> granted)
    {
        var settings = new Dictionary<string, string>
        {
            ["ConnectionStrings:Default"] = $"Data Source={_database}",
            ["Abp:Telemetry:IsEnabled"] = "false"
        };
        // Names go under indexed keys such as Permissions:Granted:0 and Permissions:Granted:1, the
        // form the configuration binder reads as an array.
        foreach (var (name, index) in granted.Select((name, index) => (name, index)))
        {
            settings[$"Permissions:Granted:{index}"] = name;
        }
        _application = await AbpApplicationFactory.CreateAsync<OrganizationUnitHostModule>(options =>
        {
            // Replaces the application's configuration, so these in-memory settings are the ones
            // the host reads instead of any settings file.
            options.Services.ReplaceConfiguration(new ConfigurationBuilder().AddInMemoryCollection(settings).Build());
            options.Services.AddSingleton(_events);
            // An open generic registration matches IDistributedEventHandler<T> for every T, so the
            // bus's GetServices call finds a recorder for each event type it publishes.
            options.Services.AddSingleton(typeof(IDistributedEventHandler<>), typeof(RecordingEventHandler<>));
        });
        // The module's initialization runs here and must follow CreateAsync; before it the
        // services are not ready to use.
        await _application.InitializeAsync();
    }

    public async Task DisposeAsync()
    {
        await _application.ShutdownAsync();
        _application.Dispose();
        // Pooled SQLite connections can keep the file open, which would make the File.Delete on
        // the next line fail.
        SqliteConnection.ClearAllPools();
        File.Delete(_database);
    }

    /// <summary>
    /// Resolves from the root provider, so each call returns whatever instance the host registered
    /// for that service.
    /// </summary>
    private T Get<T>() => _application.ServiceProvider.GetRequiredService<T>();

    [Fact]
    public async Task Departments_are_filtered_by_name_and_named_after_their_parent()
    {
        var departments = Get<IDepartmentAppService>();
        var sales = await departments.CreateAsync(new() { Name = "Sales" });
        await departments.CreateAsync(new() { Name = "Field Sales", ParentId = sales.Id });
        await departments.CreateAsync(new() { Name = "Logistics" });

        // "Sales" matches both "Sales" and "Field Sales" but not "Logistics", giving a TotalCount
        // of 2.
        var list = await departments.GetListAsync(new() { Filter = "Sales" });

        Assert.Equal(2, list.TotalCount);
        Assert.Equal("Sales", list.Items.Single(x => x.Name == "Field Sales").ParentName);
        // A whitespace-only filter counts as no filter, so all 3 departments come back.
        Assert.Equal(3, (await departments.GetListAsync(new() { Filter = " " })).TotalCount);
        Assert.Equal("Sales", (await departments.GetAllListAsync()).Single(x => x.Name == "Field Sales").ParentName);
    }

    [Fact]
    public async Task Teams_are_listed_by_department_in_index_order_with_the_department_name()
    {
        var a = await Get<IDepartmentAppService>().CreateAsync(new() { Name = "A" });
        var teams = Get<IDepartmentTeamAppService>();
        // Teams are inserted with Index 2 before Index 1, so the expected "First", "Second" order
        // can only come from sorting by Index.
        await teams.CreateAsync(new() { DepartmentId = a.Id, Name = "Second", Index = 2 });
        await teams.CreateAsync(new() { DepartmentId = a.Id, Name = "First", Index = 1 });
        // This team points at a department id that does not exist and must not show up under
        // department A.
        await teams.CreateAsync(new() { DepartmentId = Guid.NewGuid(), Name = "Elsewhere" });

        var list = await teams.GetListAsync(new() { DepartmentId = a.Id });

        Assert.Equal(["First", "Second"], list.Items.Select(x => x.Name));
        Assert.All(list.Items, x => Assert.Equal("A", x.DepartmentName));
        Assert.Equal(2, (await teams.GetAllListAsync(a.Id)).Items.Count);
    }

    [Fact]
    public async Task Employees_are_filtered_and_carry_type_department_and_team_names()
    {
        var department = await Get<IDepartmentAppService>().CreateAsync(new() { Name = "Sales" });
        var type = await Get<IEmployeeTypeAppService>().CreateAsync(new() { Name = "Driver" });
        var team = await Get<IDepartmentTeamAppService>().CreateAsync(new() { DepartmentId = department.Id, Name = "Night" });
        var employees = Get<IEmployeeAppService>();
        var ann = await employees.CreateAsync(new() { Name = "Ann", Phone = "5551", DepartmentId = department.Id, TypeId = type.Id, TeamId = team.Id });
        await employees.CreateAsync(new() { Name = "Bob", Phone = "7771" });

        // "555" matches Ann's phone "5551" and not Bob's "7771", so exactly one item is returned.
        var found = Assert.Single((await employees.GetListAsync(new() { QueryString = "555" })).Items);
        var one = await employees.GetAsync(ann.Id);

        Assert.Equal(("Ann", "Driver", "Sales", "Night"), (found.Name, found.TypeName, found.DepartmentName, found.TeamName));
        Assert.Equal(("Driver", "Sales"), (one.TypeName, one.DepartmentName));
    }

    [Fact]
    public async Task CreateUpdate_updates_the_employee_of_that_name_else_creates_one()
    {
        var employees = Get<IEmployeeAppService>();
        var created = await employees.CreateUpdateAsync(new() { Name = "Ann", Code = "E1" });
        // The same Name as the first call makes this an update of that employee, so the Id stays
        // the same and only one employee remains, with code E2.
        var updated = await employees.CreateUpdateAsync(new() { Name = "Ann", Code = "E2" });

        Assert.Equal(created.Id, updated.Id);
        Assert.Equal("E2", Assert.Single((await employees.GetAllListAsync()).Items).Code);
    }

    [Fact]
    public async Task Import_updates_matches_creates_the_rest_skips_repeats_and_adds_departments_and_types()
    {
        var employees = Get<IEmployeeAppService>();
        await employees.CreateAsync(new() { Name = "Ann", Phone = "1" });

        // With Phone as the key, "Ann B" updates the existing phone-1 employee, "Bob" is created,
        // and "Ann C" repeats phone 1 within the batch and is skipped, which leaves the name "Ann
        // B". "Logistics" is named twice but created once.
        await employees.ImportAsync([
            new() { Name = "Ann B", Phone = "1", DepartmentName = "Logistics", TypeName = "Clerk" },
            new() { Name = "Bob", Phone = "2", DepartmentName = "Logistics" },
            new() { Name = "Ann C", Phone = "1" }
        ], EmployeeImportKeyField.Phone);

        var all = (await employees.GetAllListAsync()).Items.OrderBy(x => x.Name).ToList();
        Assert.Equal(["Ann B", "Bob"], all.Select(x => x.Name));
        Assert.Equal(("Logistics", "Clerk"), (all[0].DepartmentName, all[0].TypeName));
        Assert.Single(await Get<IDepartmentAppService>().GetAllListAsync());
    }

    [Fact]
    public async Task All_employee_types_are_listed_unpaged()
    {
        var types = Get<IEmployeeTypeAppService>();
        // Eleven types is one more than ABP's default page size of ten, so a GetAllListAsync that
        // paged the list would return too few.
        for (var i = 0; i < 11; i++)
        {
            await types.CreateAsync(new() { Name = $"Type {i}" });
        }

        Assert.Equal(11, (await types.GetAllListAsync()).Count);
    }

    [Fact]
    public async Task Vehicles_are_filtered_and_named_after_their_employee_type_and_department()
    {
        var department = await Get<IDepartmentAppService>().CreateAsync(new() { Name = "Sales" });
        var type = await Get<IEmployeeTypeAppService>().CreateAsync(new() { Name = "Truck" });
        var vehicles = Get<IVehicleAppService>();
        await vehicles.CreateAsync(new() { Name = "V1", Code = "AB-1", TypeId = type.Id, DepartmentId = department.Id });
        // V2 has no type or department and its code "CD-2" does not contain "AB", so the filter
        // leaves only V1.
        await vehicles.CreateAsync(new() { Name = "V2", Code = "CD-2" });

        var vehicle = Assert.Single((await vehicles.GetListAsync(new() { Code = "AB" })).Items);

        Assert.Equal(("Truck", "Sales"), (vehicle.TypeName, vehicle.DepartmentName));
    }

    [Fact]
    public async Task Employee_changes_publish_entity_events_and_team_changes_none()
    {
        var employees = Get<IEmployeeAppService>();
        var ann = await employees.CreateAsync(new() { Name = "Ann" });
        await employees.UpdateAsync(ann.Id, new() { Name = "Ann B" });
        await employees.DeleteAsync(ann.Id);
        // Creating a team publishes nothing, so Assert.Collection sees exactly the three employee
        // events, in create, update, delete order.
        await Get<IDepartmentTeamAppService>().CreateAsync(new() { DepartmentId = Guid.NewGuid(), Name = "Night" });

        Assert.Collection(_events,
            e => Assert.Equal("Ann", Assert.IsType<EntityCreatedEto<EmployeeEto>>(e).Entity.Name),
            e => Assert.Equal("Ann B", Assert.IsType<EntityUpdatedEto<EmployeeEto>>(e).Entity.Name),
            e => Assert.Equal(ann.Id, Assert.IsType<EntityDeletedEto<EmployeeEto>>(e).Entity.Id));
    }

    [Fact]
    public async Task Writes_whose_permission_is_not_granted_are_refused()
    {
        // Tears down the application built by InitializeAsync and rebuilds it with only
        // Department.Create granted; xUnit's own DisposeAsync later disposes this second instance.
        await DisposeAsync();
        await StartAsync(["OrganizationUnit.Department.Create"]);
        var departments = Get<IDepartmentAppService>();
        // Succeeds because Create is granted, and supplies an existing id, so the update and
        // delete below fail on the permission check.
        var sales = await departments.CreateAsync(new() { Name = "Sales" });

        await Assert.ThrowsAsync<AbpAuthorizationException>(() => departments.UpdateAsync(sales.Id, new() { Name = "Field Sales" }));
        await Assert.ThrowsAsync<AbpAuthorizationException>(() => departments.DeleteAsync(sales.Id));
        await Assert.ThrowsAsync<AbpAuthorizationException>(() => Get<IEmployeeAppService>().CreateAsync(new() { Name = "Ann" }));
        await Assert.ThrowsAsync<AbpAuthorizationException>(() => Get<IEmployeeAppService>().ImportAsync([new() { Name = "Ann" }]));
    }

    [Fact]
    public async Task An_unknown_id_throws_EntityNotFoundException()
    {
        await Assert.ThrowsAsync<EntityNotFoundException>(() => Get<IEmployeeAppService>().GetAsync(Guid.NewGuid()));
        // Update also looks the entity up first, so an unknown id throws here just as it does in
        // GetAsync.
        await Assert.ThrowsAsync<EntityNotFoundException>(() => Get<IVehicleAppService>().UpdateAsync(Guid.NewGuid(), new()));
    }
}
