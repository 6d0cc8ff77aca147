/*
 * Team repository over OrganizationUnitDbContext; it adds nothing to EfCoreRepository and serves
 * IDepartmentTeamRepository.
 */
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.OrganizationUnit.Departments;

namespace Zalvotia.Ics.OrganizationUnit.EntityFrameworkCore;

public class DepartmentTeamRepository(OrganizationUnitDbContext dbContext)
    : EfCoreRepository<OrganizationUnitDbContext, DepartmentTeam, Guid>(dbContext), IDepartmentTeamRepository
{
}
