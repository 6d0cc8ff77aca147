/*
 * Vehicle repository contract; it adds nothing to the generic Guid-keyed IRepository.
 */
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.OrganizationUnit.Vehicles;

public interface IVehicleRepository : IRepository<Vehicle, Guid>
{
}
