/*
 * Named unit entity whose Guid Id EF Core generates on add.
 */
namespace ProjectGimli.Traits.UnitOfMeasures.Entities;

public class UnitOfMeasure {
    public Guid Id { get; set; }
    public string Name { get; set; } = "";
}
