/*
 * Employee-type repository over OrganizationUnitDbContext; it adds nothing to EfCoreRepository and
 * serves IEmployeeTypeRepository.
 */
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.OrganizationUnit.Employees;

namespace Zalvotia.Ics.OrganizationUnit.EntityFrameworkCore;

public class EmployeeTypeRepository(OrganizationUnitDbContext dbContext)
    : EfCoreRepository<OrganizationUnitDbContext, EmployeeType, Guid>(dbContext), IEmployeeTypeRepository
{
}
