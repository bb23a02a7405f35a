/*
 * Declares the filter contract for listing stockable items. It can filter by text, business,
 * warehouse, location, item and combination, bound results by StorableItemId, and cap the count.
 */
using ProjectGimli.Common;
using ProjectGimli.Inventory.Items.Entities;
using ProjectGimli.Inventory.Warehouses.Entities;

namespace ProjectGimli.Inventory.Items.Dtos;

public interface IGetStockableItemsQuery
{
    public string         Query        { get; set; }
    public Guid?          BusinessId   { get; set; }
    public WarehouseId?   WarehouseId  { get; set; }
    public LocationId?    LocationId   { get; set; }
    /// <summary>
    /// The four StorableItemId bounds are independent nullable filters, so any subset may be set.
    /// </summary>
    public StorableItemId? IdGte        { get; set; }
    public StorableItemId? IdLte        { get; set; }
    public StorableItemId? IdGt         { get; set; }
    public StorableItemId? IdLt         { get; set; }
    public ItemId?        ItemId       { get; set; }
    public CombinationId? CombinationId { get; set; }
    /// <summary>
    /// Limit is a plain int, so unlike the filters above it always carries a value.
    /// </summary>
    public int            Limit        { get; set; }
}
