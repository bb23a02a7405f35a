/*
 * Turns an AddStockMovementRequest into a StockMovement, copying each entry and defaulting At to
 * the current UTC time; it does not validate, while StockMovement.IsValid covers empty or zero
 * entries.
 */
using ProjectGimli.Inventory.Bookkeeping.Dtos;
using ProjectGimli.Inventory.Bookkeeping.Entities;

namespace ProjectGimli.Inventory.Bookkeeping.Builders;

public class StockMovementBuilder(AddStockMovementRequest request) {
    public static StockMovementBuilder Create(AddStockMovementRequest request) => new(request);

    public StockMovement Build() => new() {
        ExternalId = request.ExternalId,
        At = request.At ?? DateTimeOffset.UtcNow,
        Entries = request.Entries.Select(x => new StockMovementEntry { StorableItemId = x.StorableItemId, WarehouseId = x.WarehouseId, Amount = x.Amount }).ToList()
    };
}
