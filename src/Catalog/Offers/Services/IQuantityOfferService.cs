/*
 * Quantity-offer CRUD service contract, plus a call that turns a requested item quantity into the
 * quantity an offer gives.
 */
using Morabaa.X.Common.Core.Services;
using ProjectGimli.Catalog.Offers.Dtos;
using ProjectGimli.Catalog.Offers.Entities;

namespace ProjectGimli.Catalog.Offers.Services;

public interface IQuantityOfferService : ICRUDService<QuantityOffer> {
    Task<decimal> CalculateGivenQuantityAsync(CalculateGivenQuantityRequest request, CancellationToken cancellationToken = default);
}
