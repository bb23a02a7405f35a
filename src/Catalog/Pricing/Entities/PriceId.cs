/*
 * Typed Guid id; GimliDbContext stores any property of this type as its Guid.
 */
namespace ProjectGimli.Catalog.Pricing.Entities;

public readonly record struct PriceId(Guid Value);
