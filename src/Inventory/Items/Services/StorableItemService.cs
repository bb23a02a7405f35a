/*
 * CRUD service for storable items that also fills item responses with their barcode codes and
 * per-warehouse stock. The list overload loads barcodes and quantity records for all items in two
 * filtered queries and groups them by item in memory. The single overload runs the same two
 * queries for one item. Stock is the sum of quantity amounts per warehouse.
 */
using Morabaa.X.Common.Core.Services;
using Morabaa.X.Common.Core.Repositories;
using ProjectGimli.Traits.Barcodes.Entities;
using ProjectGimli.Inventory.Items.Data;
using ProjectGimli.Inventory.Items.Dtos;
using ProjectGimli.Inventory.Items.Entities;
using ProjectGimli.Traits.UnitOfMeasures.Entities;

namespace ProjectGimli.Inventory.Items.Services;

public class StorableItemService
    : CRUDService<StorableItem>, IStorableItemService {
    private readonly IStorableItemRepository _repo;
    private readonly ICRUDRepository<Barcode> _barcodeRepo;
    private readonly ICRRepository<Quantity> _quantityRepo;
    private readonly ICRUDRepository<UnitOfMeasure> _unitOfMeasureRepo;
    public StorableItemService(IStorableItemRepository repo
        , ICRUDRepository<Barcode> barcodeRepo
        , ICRRepository<Quantity> quantityRepo
        , ICRUDRepository<UnitOfMeasure> unitOfMeasureRepo
        ) : base(repo) {
        _repo = repo;
        _barcodeRepo = barcodeRepo;
        _quantityRepo = quantityRepo;
        _unitOfMeasureRepo = unitOfMeasureRepo;
    }
    /// <summary>
    /// Looks up by id first, so a missing item returns quietly instead of reaching the base delete.
    /// </summary>
    public async Task DeleteAsync(StorableItemId id, CancellationToken cancellationToken = default) {
        var item = await FindAsync(id, cancellationToken);
        if (item is null) return;
        await base.DeleteAsync(item, cancellationToken);
    }

    protected override async Task FillAdditionalDetailsAsync<TResponse>(IEnumerable<TResponse> responses, CancellationToken cancellationToken = default) {
        // Only StorableItemResponse lists are enriched; any other response type is left untouched.
        if (typeof(TResponse) != typeof(StorableItemResponse) )
            return;
        // Reuses the sequence when it already is an array; otherwise casts and materializes it
        // once so it is enumerated a single time.
        var itemResponses = responses as StorableItemResponse[] ?? responses.Cast<StorableItemResponse>().ToArray();
        var stockableItemIds = itemResponses.Select(x => x.Id).ToArray();
        // Barcodes store their owner as the item id's string form, so the ids are converted for
        // the barcode filter, while quantities match on the id itself.
        var principleIds = itemResponses.Select(x => x.Id.ToString()).ToArray();

        var barcodes = await _barcodeRepo.GetFilteredAsync(x => principleIds.Contains(x.PrincipleId), cancellationToken: cancellationToken);
        // Groups barcodes per owner so each item's codes come from a dictionary lookup instead of
        // rescanning the list.
        var barcodeDictionary = barcodes.GroupBy(x => x.PrincipleId).ToDictionary(x => x.Key, x => x.ToArray());
        var quantities = (await _quantityRepo.GetFilteredAsync(x => stockableItemIds.Contains(x.StorableItemId), cancellationToken: cancellationToken))
            .GroupBy(x => x.StorableItemId)
            .ToDictionary(x => x.Key, x => x.ToArray());
        
        foreach (var itemResponse in itemResponses) {
            // Items with no barcodes or no quantities get an empty array or an empty stock map
            // through the GetValueOrDefault fallbacks.
            itemResponse.Barcodes = barcodeDictionary.GetValueOrDefault(itemResponse.Id.ToString(), Array.Empty<Barcode>()).Where(x => x.PrincipleId == itemResponse.Id.ToString()).Select(x => x.Code).ToArray();
            // Sums amounts per warehouse: records of 5 and 3 in one warehouse give 8 for it.
            itemResponse.Stock = quantities.GetValueOrDefault(itemResponse.Id, Array.Empty<Quantity>())
                .GroupBy(x => x.WarehouseId)
                .ToDictionary(x => x.Key, x => x.Sum(y => y.Amount) );
        }
        
        
    }
    
    /// <summary>
    /// Single-response variant: the pattern match checks the type and yields the typed response,
    /// then barcodes and quantities are queried for that one id.
    /// </summary>
    protected override async Task FillAdditionalDetailsAsync<TResponse>(TResponse response, CancellationToken cancellationToken = default) {
        if (response is not StorableItemResponse itemResponse)
            return;
        
        var barcodes = await _barcodeRepo.GetFilteredAsync(x => x.PrincipleId == itemResponse.Id.ToString(), cancellationToken: cancellationToken);
        var quantities = await _quantityRepo.GetFilteredAsync(x => x.StorableItemId == itemResponse.Id, cancellationToken: cancellationToken);
        itemResponse.Barcodes = barcodes.Where(x => x.PrincipleId == itemResponse.Id.ToString()).Select(x => x.Code).ToArray();
        itemResponse.Stock = quantities.GroupBy(x => x.WarehouseId)
            .ToDictionary(x => x.Key, x => x.Sum(y => y.Amount) );
        
        
    }
}
