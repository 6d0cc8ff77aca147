/*
 * JSON body shared by the vehicle create and update calls; it has no Id field.
 */
namespace Zalvotia.Ics.OrganizationUnit.Vehicles.Dtos;

public class CreateUpdateVehicleDto
{
    public string Name { get; set; }
    public string Code { get; set; }
    public Guid TypeId { get; set; }
    public Guid DepartmentId { get; set; }
}
