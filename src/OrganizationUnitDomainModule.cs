/*
 * A module with no hooks of its own; the EF Core module depends on it.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.OrganizationUnit;

public class OrganizationUnitDomainModule : AbpModule
{
}
