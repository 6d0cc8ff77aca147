/*
 * Team repository contract; it adds nothing to the generic Guid-keyed IRepository.
 */
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.OrganizationUnit.Departments;

public interface IDepartmentTeamRepository : IRepository<DepartmentTeam, Guid>
{
}
