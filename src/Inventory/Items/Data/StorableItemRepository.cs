/*
 * Narrows storable items for an IGetStockableItemsQuery by name text, the id fields and Id bounds,
 * then sorts by Id and keeps the first Limit.
 */
using Morabaa.X.Common.Core.Repositories;
using ProjectGimli.Data;
using ProjectGimli.Inventory.Items.Dtos;
using ProjectGimli.Inventory.Items.Entities;

namespace ProjectGimli.Inventory.Items.Data;

public class StorableItemRepository(GimliDbContext context) : CRUDRepository<StorableItem>(context), IStorableItemRepository {
    // Applies every member of IGetStockableItemsQuery, in Id order.
    protected override IQueryable<StorableItem> Filter<TQuery>(IQueryable<StorableItem> source, TQuery query) {
        // Any other query type returns all items, unfiltered and unordered.
        if (query is not IGetStockableItemsQuery q)
            return source;
        // An empty or null Query matches any name, and each other null field skips its test.
        // Bounds combine, so in the tests IdGt item 1 with IdLt item 3 leaves only item 2. Sorting
        // by Id before Take lets a caller page by passing the last returned Id as IdGt.
        return source.Where(x => (string.IsNullOrEmpty(q.Query) || x.Name.Contains(q.Query))
                && (q.BusinessId == null || x.BusinessId == q.BusinessId)
                && (q.WarehouseId == null || x.WarehouseId == q.WarehouseId)
                && (q.LocationId == null || x.LocationId == q.LocationId)
                && (q.ItemId == null || x.ItemId == q.ItemId)
                && (q.CombinationId == null || x.CombinationId == q.CombinationId)
                && (q.IdGte == null || x.Id.CompareTo(q.IdGte.Value) >= 0)
                && (q.IdLte == null || x.Id.CompareTo(q.IdLte.Value) <= 0)
                && (q.IdGt == null || x.Id.CompareTo(q.IdGt.Value) > 0)
                && (q.IdLt == null || x.Id.CompareTo(q.IdLt.Value) < 0))
            .OrderBy(x => x.Id)
            .Take(q.Limit);
    }
}
