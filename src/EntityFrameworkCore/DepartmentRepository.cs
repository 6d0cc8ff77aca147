/*
 * Department repository over OrganizationUnitDbContext; it adds nothing to EfCoreRepository and
 * serves IDepartmentRepository.
 */
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.OrganizationUnit.Departments;

namespace Zalvotia.Ics.OrganizationUnit.EntityFrameworkCore;

public class DepartmentRepository(OrganizationUnitDbContext dbContext)
    : EfCoreRepository<OrganizationUnitDbContext, Department, Guid>(dbContext), IDepartmentRepository
{
}
