using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.OrganizationUnit.Departments;
using Zalvotia.Ics.OrganizationUnit.Employees;
using Zalvotia.Ics.OrganizationUnit.Vehicles;

namespace Zalvotia.Ics.OrganizationUnit.EntityFrameworkCore;

public class OrganizationUnitDbContext(DbContextOptions<OrganizationUnitDbContext> options) : DbContext(options)
{
    public DbSet<Department> Departments { get; set; }
    public DbSet<DepartmentTeam> DepartmentTeams { get; set; }
    public DbSet<Employee> Employees { get; set; }
    public DbSet<EmployeeType> EmployeeTypes { get; set; }
    public DbSet<Vehicle> Vehicles { get; set; }

    /// <summary>
    /// Id has no setter, so each key is named. The navigations stay unmapped: ParentId, DepartmentId
    /// and TypeId may hold Guid.Empty.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder builder)
    {
        builder.Entity<Department>().HasKey(x => x.Id);
        builder.Entity<DepartmentTeam>().HasKey(x => x.Id);
        builder.Entity<Employee>().HasKey(x => x.Id);
        builder.Entity<EmployeeType>().HasKey(x => x.Id);
        builder.Entity<Vehicle>().HasKey(x => x.Id);
    }
}
