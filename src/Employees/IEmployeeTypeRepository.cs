/*
 * Employee-type repository contract; it adds nothing to the generic Guid-keyed IRepository.
 */
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.OrganizationUnit.Employees;

public interface IEmployeeTypeRepository : IRepository<EmployeeType, Guid>
{
}
