/*
 * Read model of a storable item: the item's fields plus Barcodes and per-warehouse Stock, which
 * start empty so an item without barcodes or movements reports none.
 */
using ProjectGimli.Common;
using ProjectGimli.Inventory.Items.Entities;
using ProjectGimli.Inventory.Warehouses.Entities;

namespace ProjectGimli.Inventory.Items.Dtos;

public class StorableItemResponse {
    public StorableItemId Id { get; set; }
    public Guid BusinessId { get; set; }
    public string Name { get; set; } = "";
    public ItemId ItemId { get; set; }
    public CombinationId CombinationId { get; set; }
    public WarehouseId WarehouseId { get; set; }
    public LocationId LocationId { get; set; }
    public string[] Barcodes { get; set; } = [];
    public Dictionary<WarehouseId, decimal> Stock { get; set; } = [];
}
