/*
 * Looks up stock movements by external id, and by an item and warehouse filter. Matches builds
 * that filter once and it is used for both movement and entry queries.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Morabaa.X.Common.Core.Repositories;
using ProjectGimli.Data;
using ProjectGimli.Inventory.Bookkeeping.Dtos;
using ProjectGimli.Inventory.Bookkeeping.Entities;

namespace ProjectGimli.Inventory.Bookkeeping.Data;

public class StockMovementRepository(GimliDbContext context) : CRUDRepository<StockMovement>(context), IStockMovementRepository {
    /// <summary>
    /// Without an ordering, duplicate external ids give whichever movement the store returns first.
    /// </summary>
    public Task<StockMovement?> FindAsync(string externalId, CancellationToken cancellationToken = default) =>
        Set.FirstOrDefaultAsync(x => x.ExternalId == externalId, cancellationToken);

    /// <summary>
    /// No ordering is applied before Take, so which entries a small Limit keeps depends on the
    /// store.
    /// </summary>
    public Task<StockMovementEntry[]> GetEntriesAsync<TQuery>(TQuery query, CancellationToken cancellationToken = default)
        where TQuery : IGetStockMovementEntriesQuery =>
        Context.Set<StockMovementEntry>().Where(Matches(query)).Take(query.Limit).ToArrayAsync(cancellationToken);

    protected override IQueryable<StockMovement> Filter<TQuery>(IQueryable<StockMovement> source, TQuery query) {
        if (query is not IGetStockMovementsQuery q)
            return source;
        var matches = Matches(q);
        // Returns whole movements with all their auto-included entries, not only the matching
        // ones, ordered by At before Limit applies.
        return source.Where(x => x.Entries.AsQueryable().Any(matches)).OrderBy(x => x.At).Take(q.Limit);
    }

    /// <summary>
    /// A null item or warehouse filter matches every entry.
    /// </summary>
    private static Expression<Func<StockMovementEntry, bool>> Matches(IGetStockMovementsQuery q) =>
        x => (q.StorableItemId == null || x.StorableItemId == q.StorableItemId) && (q.WarehouseId == null || x.WarehouseId == q.WarehouseId);
}
