/*
 * Vehicle service with only the five inherited CRUD calls, served under /api/app/vehicle.
 */
using Volo.Abp.Application.Services;
using Zalvotia.Ics.OrganizationUnit.Vehicles.Dtos;

namespace Zalvotia.Ics.OrganizationUnit.Vehicles;

public interface IVehicleAppService : ICrudAppService<VehicleDto, Guid, VehiclePagedAndSortedResultRequestDto, CreateUpdateVehicleDto, CreateUpdateVehicleDto>
{
}
