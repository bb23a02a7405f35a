/*
 * One catalog item's offer: minimum, given quantity and active window; EF Core generates the Guid
 * Id on add.
 */
using ProjectGimli.Catalog.Items.Entities;

namespace ProjectGimli.Catalog.Offers.Entities;

public class QuantityOffer {
    public Guid Id { get; set; }
    public CatalogItemId CatalogItemId { get; set; }
    public decimal MinimumQuantity { get; set; }
    public decimal GivenQuantity { get; set; }
    public DateTimeOffset StartsAt { get; set; }
    public DateTimeOffset EndsAt { get; set; }
}
