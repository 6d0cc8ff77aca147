/*
 * JSON body shared by the employee-type create and update calls.
 */
namespace Zalvotia.Ics.OrganizationUnit.Employees.Dtos;

public class CreateUpdateEmployeeTypeDto
{
    public string Name { get; set; }
    public string Remark { get; set; }
}
