/*
 * Declares a service for StorableItem that extends IRService<StorableItem> with add, update and
 * delete operations, each taking an optional cancellation token.
 */
using Morabaa.X.Common.Core.Services;
using ProjectGimli.Inventory.Items.Entities;

namespace ProjectGimli.Inventory.Items.Services;

public interface IStorableItemService : IRService<StorableItem>
{
    Task AddAsync(
        StorableItem       item,
        CancellationToken cancellationToken = default
    );

    Task UpdateAsync(
        StorableItem       item,
        CancellationToken cancellationToken = default
    );
    
    Task DeleteAsync(
        StorableItem       item,
        CancellationToken cancellationToken = default
    );

    /// <summary>
    /// This overload identifies the item to delete by StorableItemId instead of a StorableItem
    /// instance.
    /// </summary>
    Task DeleteAsync(
        StorableItemId     id,
        CancellationToken cancellationToken = default
    );
}
