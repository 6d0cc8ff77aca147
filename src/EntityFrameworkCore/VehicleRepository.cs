using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.OrganizationUnit.Vehicles;

namespace Zalvotia.Ics.OrganizationUnit.EntityFrameworkCore;

/// <summary>
/// Vehicle repository over OrganizationUnitDbContext; it adds nothing to EfCoreRepository and
/// serves IVehicleRepository.
/// </summary>
public class VehicleRepository(OrganizationUnitDbContext dbContext)
    : EfCoreRepository<OrganizationUnitDbContext, Vehicle, Guid>(dbContext), IVehicleRepository
{
}
