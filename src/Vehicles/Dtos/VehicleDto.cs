/*
 * A vehicle as its endpoints return it, adding TypeName and DepartmentName, which the Vehicle
 * entity does not store.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.OrganizationUnit.Vehicles.Dtos;

public class VehicleDto : EntityDto<Guid>
{
    public string Name { get; set; }
    public string Code { get; set; }
    public Guid TypeId { get; set; }
    public Guid DepartmentId { get; set; }
    public string TypeName { get; set; }
    public string DepartmentName { get; set; }
}
