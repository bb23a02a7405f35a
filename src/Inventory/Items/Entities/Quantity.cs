/*
 * Amount of a storable item in one warehouse; EF Core generates the Guid Id.
 */
using ProjectGimli.Inventory.Warehouses.Entities;

namespace ProjectGimli.Inventory.Items.Entities;

public class Quantity {
    public Guid Id { get; set; }
    public StorableItemId StorableItemId { get; set; }
    public WarehouseId WarehouseId { get; set; }
    public decimal Amount { get; set; }
}
