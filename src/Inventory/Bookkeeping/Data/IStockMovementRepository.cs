/*
 * Adds to the CRUD repository a lookup by external id and a query that returns matching entries
 * rather than whole movements.
 */
using Morabaa.X.Common.Core.Repositories;
using ProjectGimli.Inventory.Bookkeeping.Dtos;
using ProjectGimli.Inventory.Bookkeeping.Entities;

namespace ProjectGimli.Inventory.Bookkeeping.Data;

public interface IStockMovementRepository : ICRUDRepository<StockMovement> {
    /// <summary>
    /// Called on a string argument, this overload binds ahead of FindAsync(object).
    /// </summary>
    Task<StockMovement?> FindAsync(string externalId, CancellationToken cancellationToken = default);

    Task<StockMovementEntry[]> GetEntriesAsync<TQuery>(TQuery query, CancellationToken cancellationToken = default)
        where TQuery : IGetStockMovementEntriesQuery;
}
