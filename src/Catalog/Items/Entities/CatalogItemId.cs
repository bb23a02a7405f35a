/*
 * Typed Guid id; GimliDbContext stores any property of this type as its Guid.
 */
namespace ProjectGimli.Catalog.Items.Entities;

public readonly record struct CatalogItemId(Guid Value);
