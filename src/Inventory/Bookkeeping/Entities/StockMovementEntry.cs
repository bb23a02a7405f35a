using ProjectGimli.Inventory.Items.Entities;

namespace ProjectGimli.Inventory.Bookkeeping.Entities;

/// <summary>
/// A movement's quantity of an item in a warehouse; the item's stock sums them.
/// </summary>
public class StockMovementEntry : Quantity {
    public StockMovementId StockMovementId { get; set; }
}
