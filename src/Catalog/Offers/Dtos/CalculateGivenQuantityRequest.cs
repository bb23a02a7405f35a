/*
 * Input pairing a catalog item with a quantity for offer calculation.
 */
using ProjectGimli.Catalog.Items.Entities;

namespace ProjectGimli.Catalog.Offers.Dtos;

public class CalculateGivenQuantityRequest {
    public CatalogItemId CatalogItemId { get; set; }
    public decimal Quantity { get; set; }
}
