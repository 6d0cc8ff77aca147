/*
 * A Vehicle's stored values as a plain settable class, without its navigations.
 */
namespace Zalvotia.Ics.OrganizationUnit.Vehicles;

public class VehicleEto
{
    public Guid Id { get; set; }
    public string Name { get; set; }
    public string Code { get; set; }
    public Guid TypeId { get; set; }
    public Guid DepartmentId { get; set; }
}
