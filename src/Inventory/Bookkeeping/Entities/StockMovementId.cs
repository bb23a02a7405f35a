/*
 * Guid-backed id; comparisons follow Guid order, not creation order.
 */
namespace ProjectGimli.Inventory.Bookkeeping.Entities;

public readonly record struct StockMovementId(Guid Value) : IComparable<StockMovementId> {
    public int CompareTo(StockMovementId other) => Value.CompareTo(other.Value);
}
