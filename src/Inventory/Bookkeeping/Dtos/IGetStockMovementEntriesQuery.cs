/*
 * Adds no members; marks queries accepted by GetEntriesAsync.
 */
namespace ProjectGimli.Inventory.Bookkeeping.Dtos;

public interface IGetStockMovementEntriesQuery : IGetStockMovementsQuery;
