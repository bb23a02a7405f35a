/*
 * Narrows offers for a GetQuantityOffersQuery by item, active window and minimum quantity.
 */
using Morabaa.X.Common.Core.Repositories;
using ProjectGimli.Catalog.Offers.Dtos;
using ProjectGimli.Catalog.Offers.Entities;
using ProjectGimli.Data;

namespace ProjectGimli.Catalog.Offers.Data;

public class QuantityOfferRepository(GimliDbContext context) : CRUDRepository<QuantityOffer>(context), IQuantityOfferRepository {
    protected override IQueryable<QuantityOffer> Filter<TQuery>(IQueryable<QuantityOffer> source, TQuery query) {
        // Any other query type returns every offer, unfiltered and unordered.
        if (query is not GetQuantityOffersQuery q)
            return source;
        // Taken once so both ends of the window compare against the same instant; both ends are
        // inclusive.
        var now = DateTimeOffset.UtcNow;
        // A null field skips its test; MinimumQuantityLte 7 keeps offers with minimum 3 or 7 but
        // not 8.
        return source.Where(x => (q.CatalogItemId == null || x.CatalogItemId == q.CatalogItemId)
            && (!q.WithinTimeRange || (x.StartsAt <= now && now <= x.EndsAt))
            && (q.MinimumQuantityLte == null || x.MinimumQuantity <= q.MinimumQuantityLte));
    }
}
