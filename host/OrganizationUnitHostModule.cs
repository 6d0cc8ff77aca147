/*
 * Root module of the host; its DependsOn pulls the application and EF Core modules into startup.
 */
using Volo.Abp.Modularity;
using Zalvotia.Ics.OrganizationUnit.EntityFrameworkCore;

namespace Zalvotia.Ics.OrganizationUnit;

[DependsOn(
    typeof(OrganizationUnitApplicationModule),
    typeof(OrganizationUnitEntityFrameworkCoreModule)
)]
public class OrganizationUnitHostModule : AbpModule
{
}
