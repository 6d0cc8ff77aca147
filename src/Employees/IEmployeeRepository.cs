using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.OrganizationUnit.Employees;

public interface IEmployeeRepository : IRepository<Employee, Guid>
{
    /// <summary>
    /// The employee whose Name equals the given one, or null.
    /// </summary>
    Task<Employee> GetByNameAsync(string name);
}
