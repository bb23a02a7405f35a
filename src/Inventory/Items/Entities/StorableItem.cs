/*
 * Storable item entity; Id is generated on construction, BusinessId is a plain Guid, and Name
 * defaults to empty so name filters never meet null.
 */
using ProjectGimli.Common;
using ProjectGimli.Inventory.Warehouses.Entities;

namespace ProjectGimli.Inventory.Items.Entities;

public class StorableItem {
    public StorableItemId Id { get; set; } = new(Guid.NewGuid());
    public Guid BusinessId { get; set; }
    public string Name { get; set; } = "";
    public ItemId ItemId { get; set; }
    public CombinationId CombinationId { get; set; }
    public WarehouseId WarehouseId { get; set; }
    public LocationId LocationId { get; set; }
}
