/*
 * Stock-movement journal over a single repository. Movements are validated before being added, and
 * requests are turned into movements through the builder before the same validating path. Lookups,
 * queries and deletes pass straight through. Adds and deletes are handed to the repository, and
 * SaveChangesAsync is the separate call that forwards the repository's save.
 */
using ProjectGimli.Inventory.Bookkeeping.Builders;
using ProjectGimli.Inventory.Bookkeeping.Dtos;
using ProjectGimli.Inventory.Bookkeeping.Entities;

namespace ProjectGimli.Inventory.Bookkeeping.Data;

public class StockablesJournal : IStockablesJournal {
    private readonly IStockMovementRepository _stockMovementRepository;

    public StockablesJournal(IStockMovementRepository stockMovementRepository) {
        _stockMovementRepository = stockMovementRepository;
    }

    public Task AppendAsync(StockMovement stockMovement, CancellationToken cancellationToken = default) {
        // Invalid movements never reach the repository; the method is not async, so the
        // InvalidOperationException is thrown directly to the caller rather than returned as a
        // faulted task.
        if (stockMovement.IsValid()) 
            return _stockMovementRepository.AddAsync(stockMovement, cancellationToken);
        
        throw new InvalidOperationException("StockMovement is not valid");
    }

    /// <summary>
    /// Builds the movement from the request, routes it through the validating overload, and returns
    /// the built instance to the caller.
    /// </summary>
    public  async Task<StockMovement> AppendAsync(AddStockMovementRequest request, CancellationToken cancellationToken = default) {
        var stockMovement = StockMovementBuilder.Create(request).Build();
        await AppendAsync(stockMovement, cancellationToken);
        return stockMovement;   
    }

    public Task<StockMovement> FindAsync(StockMovementId id, CancellationToken cancellationToken = default) {
        return _stockMovementRepository.FindAsync(id, cancellationToken);
    }

    public Task<StockMovement> FindAsync(string externalId, CancellationToken cancellationToken = default) {
        return _stockMovementRepository.FindAsync(externalId, cancellationToken);
    }

    public Task<StockMovement[]> GetAsync<TQuery>(TQuery query, CancellationToken cancellationToken = default)
        where TQuery : IGetStockMovementsQuery {
        return _stockMovementRepository.GetAsync(query, cancellationToken);
        
    }

    public Task<StockMovementEntry[]> GetEntriesAsync<TQuery>(TQuery query, CancellationToken cancellationToken = default) where TQuery : IGetStockMovementEntriesQuery {
        return _stockMovementRepository.GetEntriesAsync(query, cancellationToken);
    }

    /// <summary>
    /// Deleting an unknown id does nothing: the lookup result is checked for null before the
    /// entity-based delete.
    /// </summary>
    public async Task DeleteAsync(StockMovementId id, CancellationToken cancellationToken = default) {
        var stockMovement = await _stockMovementRepository.FindAsync(id, cancellationToken);
        if (stockMovement is null)
            return;
                
        await _stockMovementRepository.DeleteAsync(stockMovement, cancellationToken);
    }
    public Task DeleteAsync(StockMovement stockMovement, CancellationToken cancellationToken = default) {
        return _stockMovementRepository.DeleteAsync(stockMovement, cancellationToken);
    }

    /// <summary>
    /// Forwards the save to the same repository used by the add and delete calls.
    /// </summary>
    public Task<int> SaveChangesAsync(CancellationToken cancellationToken = default) {
         return _stockMovementRepository.SaveChangesAsync(cancellationToken);
    }
}
