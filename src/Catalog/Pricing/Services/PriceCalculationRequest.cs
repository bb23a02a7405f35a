/*
 * Price calculation input; Quantity defaults to 1.
 */
using ProjectGimli.Catalog.Items.Entities;
using ProjectGimli.Catalog.Pricing.Entities;

namespace ProjectGimli.Catalog.Pricing.Services;

public class PriceCalculationRequest {
    public required Guid BusinessId { get; set; }
    public required CatalogItemId CatalogItemId { get; set; }
    public DateTimeOffset? At { get; set; }
    public decimal Quantity { get; set; } = 1m;
    public string? CustomerId { get; set; }
    public PriceId? PriceId { get; set; }
    /// <summary>
    /// An unset At resolves to the current UTC time on each read.
    /// </summary>
    internal DateTimeOffset Dt => At ?? DateTimeOffset.UtcNow;
}
