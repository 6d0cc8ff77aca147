/*
 * An empty class with no members, so only its type identity can be used.
 */
namespace Zalvotia.Ics.OrganizationUnit.Localization;

public class OrganizationUnitResource
{
}
