/*
 * Declares a journal of stock movements. Movements can be appended as built entities or from an
 * add request that returns the created movement, found by StockMovementId or by an external string
 * id, listed through query objects, and deleted. SaveChangesAsync is a separate call returning an
 * int.
 */
using ProjectGimli.Inventory.Bookkeeping.Dtos;
using ProjectGimli.Inventory.Bookkeeping.Entities;
using ProjectGimli.Inventory.Warehouses.Entities;

namespace ProjectGimli.Inventory.Bookkeeping.Data;

public interface IStockablesJournal
{
    Task AppendAsync(
        StockMovement stockMovement,
        CancellationToken cancellationToken = default
    );

    /// <summary>
    /// Unlike the overload above, this one takes an AddStockMovementRequest and hands back the
    /// resulting StockMovement.
    /// </summary>
    Task<StockMovement> AppendAsync(
        AddStockMovementRequest request,
        CancellationToken cancellationToken = default
    );

    Task<StockMovement> FindAsync(
        StockMovementId id,
        CancellationToken cancellationToken = default
    );

    Task<StockMovement> FindAsync(
        string externalId,
        CancellationToken cancellationToken = default
    );

    /// <summary>
    /// TQuery is generic and constrained to IGetStockMovementsQuery, so any implementation of that
    /// interface can be passed.
    /// </summary>
    Task<StockMovement[]> GetAsync<TQuery>(
        TQuery query,
        CancellationToken cancellationToken = default
    ) where TQuery : IGetStockMovementsQuery;

    Task<StockMovementEntry[]> GetEntriesAsync<TQuery>(
        TQuery query,
        CancellationToken cancellationToken = default
    ) where TQuery : IGetStockMovementEntriesQuery;

    Task DeleteAsync(
        StockMovementId id,
        CancellationToken cancellationToken = default
    );

    Task DeleteAsync(
        StockMovement stockMovement,
        CancellationToken cancellationToken = default
    );

    Task<int> SaveChangesAsync(
        CancellationToken cancellationToken = default
    );
}
