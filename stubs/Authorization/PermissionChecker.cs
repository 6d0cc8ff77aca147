// Stand-in for ABP's Volo.Abp.Authorization package, the sign-in server and the permission store:
// grants the permission names listed under Permissions:Granted in configuration and refuses the rest.
using Microsoft.Extensions.Configuration;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Authorization.Permissions;

public class PermissionChecker(IConfiguration configuration) : ITransientDependency
{
    public bool IsGranted(string name)
    {
        return configuration.GetSection("Permissions:Granted").GetChildren().Any(c => c.Value == name);
    }
}
