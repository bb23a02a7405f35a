/*
 * ToString gives the bare Guid that barcodes store as PrincipleId; CompareTo orders the Id bounds.
 */
namespace ProjectGimli.Inventory.Items.Entities;

public readonly record struct StorableItemId(Guid Value) : IComparable<StorableItemId> {
    public int CompareTo(StorableItemId other) => Value.CompareTo(other.Value);

    public override string ToString() => Value.ToString();
}
