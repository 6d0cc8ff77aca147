/*
 * EF Core employee repository. GetByNameAsync returns the first row whose Name equals the
 * argument, or null; with no ordering applied, which of several same-named employees comes back is
 * not fixed.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.OrganizationUnit.Employees;

namespace Zalvotia.Ics.OrganizationUnit.EntityFrameworkCore;

public class EmployeeRepository(OrganizationUnitDbContext dbContext)
    : EfCoreRepository<OrganizationUnitDbContext, Employee, Guid>(dbContext), IEmployeeRepository
{
    public Task<Employee> GetByNameAsync(string name)
    {
        return DbSet.FirstOrDefaultAsync(x => x.Name == name);
    }
}
