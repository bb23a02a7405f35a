/*
 * Typed Guid id; GimliDbContext stores any property of this type as its Guid.
 */
namespace ProjectGimli.Inventory.Warehouses.Entities;

public readonly record struct WarehouseId(Guid Value);
