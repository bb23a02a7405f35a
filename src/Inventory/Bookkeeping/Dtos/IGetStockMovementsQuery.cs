/*
 * Filter for movements or entries: a null item or warehouse means any, and Limit caps the result
 * count.
 */
using ProjectGimli.Inventory.Items.Entities;
using ProjectGimli.Inventory.Warehouses.Entities;

namespace ProjectGimli.Inventory.Bookkeeping.Dtos;

public interface IGetStockMovementsQuery
{
    public StorableItemId? StorableItemId { get; set; }
    public WarehouseId?    WarehouseId    { get; set; }
    public int             Limit          { get; set; }
}
