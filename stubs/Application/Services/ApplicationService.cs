// Stand-in for ABP's Volo.Abp.Ddd.Application package: the base of every app service.
using Microsoft.Extensions.Logging;
using Volo.Abp.Authorization;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.DependencyInjection;
using Volo.Abp.ObjectMapping;

namespace Volo.Abp.Application.Services;

public abstract class ApplicationService : ITransientDependency
{
    // Set by LazyServiceProviderConventionalRegistrar when the container builds the service.
    public IAbpLazyServiceProvider LazyServiceProvider { get; set; }
    protected Type LocalizationResource { get; set; }
    protected Type ObjectMapperContext { get; set; }
    protected IObjectMapper ObjectMapper => LazyServiceProvider.LazyGetRequiredService<IObjectMapper>();
    protected ILogger Logger => LazyServiceProvider.LazyGetRequiredService<ILoggerFactory>().CreateLogger(GetType().FullName);

    protected virtual Task CheckPolicyAsync(string policyName)
    {
        // This stub grants by configured name alone, with no user; ABP checks the policy through
        // its authorization service for the current user.
        if (!string.IsNullOrEmpty(policyName) && !LazyServiceProvider.LazyGetRequiredService<PermissionChecker>().IsGranted(policyName))
        {
            throw new AbpAuthorizationException($"The permission {policyName} is not granted.");
        }
        return Task.CompletedTask;
    }
}
