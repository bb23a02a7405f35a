/*
 * A dated movement of entries; Id is set on construction, and IsValid needs one or more entries,
 * none of them zero.
 */
namespace ProjectGimli.Inventory.Bookkeeping.Entities;

public class StockMovement {
    public StockMovementId Id { get; set; } = new(Guid.NewGuid());
    public string? ExternalId { get; set; }
    public DateTimeOffset At { get; set; }
    public List<StockMovementEntry> Entries { get; set; } = [];

    public bool IsValid() => Entries.Count > 0 && Entries.All(x => x.Amount != 0);
}
