/*
 * Input for one stock movement: optional external id and time, plus item, warehouse and amount
 * entries.
 */
using ProjectGimli.Inventory.Items.Entities;
using ProjectGimli.Inventory.Warehouses.Entities;

namespace ProjectGimli.Inventory.Bookkeeping.Dtos;

public class AddStockMovementRequest {
    public string? ExternalId { get; set; }
    public DateTimeOffset? At { get; set; }
    public List<Entry> Entries { get; set; } = [];

    public record Entry(StorableItemId StorableItemId, WarehouseId WarehouseId, decimal Amount);
}
