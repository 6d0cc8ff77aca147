/*
 * Abstract base for this module's application services, binding localized text to the module's
 * resource and object mapping to its registered mapper.
 */
using Volo.Abp.Application.Services;
using Zalvotia.Ics.OrganizationUnit.Localization;

namespace Zalvotia.Ics.OrganizationUnit;

/* Inherit your application services from this class.
 */
public abstract class OrganizationUnitAppService : ApplicationService
{
    protected OrganizationUnitAppService()
    {
        LocalizationResource = typeof(OrganizationUnitResource);
        ObjectMapperContext = typeof(OrganizationUnitApplicationModule);
    }
}
