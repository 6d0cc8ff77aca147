// Stand-in for ABP's Volo.Abp.Authorization package: thrown when a permission is not granted.
namespace Volo.Abp.Authorization;

public class AbpAuthorizationException(string message) : Exception(message);
