/*
 * Checks offer arithmetic and CRUD through QuantityOfferService; xUnit builds a new class instance
 * per test, so each test gets its own store.
 */
using ProjectGimli.Catalog.Items.Entities;
using ProjectGimli.Catalog.Offers.Data;
using ProjectGimli.Catalog.Offers.Entities;
using ProjectGimli.Catalog.Offers.Services;

namespace ProjectGimli.Tests;

public class QuantityOfferTests {
    static readonly CatalogItemId Item = new(Guid.NewGuid());
    readonly QuantityOfferService _service = new(new QuantityOfferRepository(Db.Create()));

    /// <summary>
    /// The window runs from daysAgo days ago to 2 - daysAgo days ahead: 1 gives yesterday to
    /// tomorrow, and -5 gives five to seven days ahead.
    /// </summary>
    static QuantityOffer Offer(decimal minimum, decimal given, int daysAgo = 1, CatalogItemId? item = null) => new() {
        CatalogItemId = item ?? Item, MinimumQuantity = minimum, GivenQuantity = given,
        StartsAt = DateTimeOffset.UtcNow.AddDays(-daysAgo), EndsAt = DateTimeOffset.UtcNow.AddDays(2 - daysAgo)
    };

    [Fact]
    public async Task Grants_the_smallest_given_quantity_per_whole_minimum_of_the_offers_that_apply() {
        foreach (var offer in new[] { Offer(3, 1), Offer(2, 4), Offer(8, 0.2m), Offer(1, 0.5m, daysAgo: -5), Offer(1, 0.1m, item: new(Guid.NewGuid())) })
            await _service.AddAsync(offer);

        // For 7, offers (3,1) and (2,4) apply: two whole 3s give 2 and three whole 2s give 12, so
        // the smaller 2 is expected. For 2 only (2,4) applies, and for 1 none does.
        foreach (var (quantity, given) in new[] { (7m, 2m), (2m, 4m), (1m, 0m) })
            Assert.Equal(given, await _service.CalculateGivenQuantityAsync(new() { CatalogItemId = Item, Quantity = quantity }));
    }

    [Fact]
    public async Task Adds_updates_and_deletes_offers() {
        var offer = Offer(3, 1);
        await _service.AddAsync(offer);
        offer.GivenQuantity = 2;
        await _service.UpdateAsync(offer);
        Assert.Equal(2, (await _service.FindAsync(offer.Id))!.GivenQuantity);
        await _service.DeleteAsync(offer);
        Assert.Null(await _service.FindAsync(offer.Id));
    }
}
