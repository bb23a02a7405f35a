/*
 * Computes how much an item's quantity offers give for a requested quantity, alongside standard
 * CRUD from the base service.
 */
using Morabaa.X.Common.Core.Services;
using ProjectGimli.Catalog.Items.Entities;
using ProjectGimli.Catalog.Offers.Data;
using ProjectGimli.Catalog.Offers.Dtos;
using ProjectGimli.Catalog.Offers.Entities;

namespace ProjectGimli.Catalog.Offers.Services;

public class QuantityOfferService
    : CRUDService<QuantityOffer>, IQuantityOfferService {
    public QuantityOfferService(IQuantityOfferRepository repository) : base(repository) {
    }

    public async Task<decimal> CalculateGivenQuantityAsync(CalculateGivenQuantityRequest request, CancellationToken cancellationToken = default) {
        var q = new GetQuantityOffersQuery {
            CatalogItemId = request.CatalogItemId,
            WithinTimeRange = true,
            MinimumQuantityLte = request.Quantity
        };
        var offers = await Repository.GetAsync(q, cancellationToken);
        if (offers.Length < 1)
            return 0m;
        // Of the matching offers, the one with the smallest GivenQuantity is used.
        var offer = offers.OrderBy(x => x.GivenQuantity).First();
        // The given quantity repeats per full multiple of the minimum, truncated by the int cast:
        // quantity 25, minimum 10, given 2 gives 2.5, cut to 2, so 4.
        return offer.GivenQuantity * (int)(request.Quantity / offer.MinimumQuantity);
    }
}
