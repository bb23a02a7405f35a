using ProjectGimli.Catalog.Items.Entities;

namespace ProjectGimli.Catalog.Offers.Dtos;

public class GetQuantityOffersQuery {
    public CatalogItemId? CatalogItemId { get; set; }
    /// <summary>
    /// Keeps only offers whose StartsAt..EndsAt holds now.
    /// </summary>
    public bool WithinTimeRange { get; set; }
    public decimal? MinimumQuantityLte { get; set; }
}
