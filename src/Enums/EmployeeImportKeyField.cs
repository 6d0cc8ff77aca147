namespace Zalvotia.Ics.OrganizationUnit.Enums;

/// <summary>
/// The field that ImportAsync matches an imported employee on.
/// </summary>
public enum EmployeeImportKeyField
{
    Name,
    Phone,
    IdCard
}
