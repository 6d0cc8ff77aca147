/*
 * Registers OrganizationUnitDbContext on SQLite, using the "Default" connection string from
 * configuration. When the application initializes, it creates the database schema if it is
 * missing.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.OrganizationUnit.EntityFrameworkCore;

[DependsOn(typeof(OrganizationUnitDomainModule))]
public class OrganizationUnitEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // The options lambda runs when a context is built, reading configuration through that
        // provider.
        context.Services.AddDbContext<OrganizationUnitDbContext>((provider, options) =>
            options.UseSqlite(provider.GetRequiredService<IConfiguration>().GetConnectionString("Default")));
    }

    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        // AddDbContext registers the context as scoped, so a scope is needed to resolve it outside
        // a request; the scope and context are disposed on return.
        using var scope = context.ServiceProvider.CreateScope();
        // EnsureCreated does nothing when the database already has tables, so later model changes
        // are not applied to an existing database.
        scope.ServiceProvider.GetRequiredService<OrganizationUnitDbContext>().Database.EnsureCreated();
    }
}
