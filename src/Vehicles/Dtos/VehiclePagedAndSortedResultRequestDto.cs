/*
 * Vehicle list query; nullable ids and strings stay null when their query keys are absent.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.OrganizationUnit.Vehicles.Dtos;

public class VehiclePagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto
{
    public Guid? DepartmentId { get; set; }
    public Guid? TypeId { get; set; }
    public string Name { get; set; }
    public string Code { get; set; }
}
