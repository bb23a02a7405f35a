/*
 * Tests the storable item service on one in-memory store per test: CRUD with a repeated delete,
 * responses filled with barcodes and summed stock, and listing filtered by text, warehouse and Id
 * bounds in Id order.
 */
using Morabaa.X.Common.Core.Repositories;
using ProjectGimli.Inventory.Bookkeeping.Data;
using ProjectGimli.Inventory.Items.Data;
using ProjectGimli.Inventory.Items.Dtos;
using ProjectGimli.Inventory.Items.Entities;
using ProjectGimli.Inventory.Items.Services;
using ProjectGimli.Inventory.Warehouses.Entities;
using ProjectGimli.Traits.Barcodes.Entities;
using ProjectGimli.Traits.UnitOfMeasures.Entities;

namespace ProjectGimli.Tests;

public class StorableItemTests {
    static readonly WarehouseId Main = new(Guid.NewGuid()), Spare = new(Guid.NewGuid());
    readonly Data.GimliDbContext _db = Db.Create();
    readonly StorableItemService _service;

    public StorableItemTests() => _service = new(new StorableItemRepository(_db), new CRUDRepository<Barcode>(_db),
        new CRUDRepository<Quantity>(_db), new CRUDRepository<UnitOfMeasure>(_db));

    async Task<StorableItem[]> Add(params string[] names) {
        // new Guid(i, 0, 0, zero bytes) gives ids whose order follows i, since Guid comparison
        // starts with that int; the first three items go to Main, the rest to Spare.
        var items = names.Select((name, i) => new StorableItem { Id = new(new Guid(i, 0, 0, new byte[8])), Name = name, WarehouseId = i < 3 ? Main : Spare }).ToArray();
        foreach (var item in items)
            await _service.AddAsync(item);
        return items;
    }

    async Task<string[]> Names(Filter query) => (await _service.GetResponsesAsync<StorableItemResponse, Filter>(query)).Select(x => x.Name).ToArray();

    [Fact]
    public async Task Adds_updates_and_deletes_items_by_id_twice() {
        var item = (await Add("bolt"))[0];
        item.Name = "nut";
        await _service.UpdateAsync(item);
        Assert.Equal("nut", (await _service.FindAsync(item.Id))!.Name);
        await _service.DeleteAsync(item.Id);
        // The second delete of an already removed id must complete without throwing.
        await _service.DeleteAsync(item.Id);
        Assert.Null(await _service.FindAsync(item.Id));
    }

    [Fact]
    public async Task Fills_responses_with_barcodes_and_stock_per_warehouse() {
        var id = (await Add("bolt", "nut"))[0].Id;
        // Added straight to the context; the journal's SaveChangesAsync below saves it too, since
        // both share _db.
        _db.Add(new Barcode { PrincipleId = id.ToString(), Code = "1" });
        var journal = new StockablesJournal(new StockMovementRepository(_db));
        await journal.AppendAsync(Db.Movement("a", 1, new Entry(id, Main, 5), new Entry(id, Spare, 4)));
        await journal.AppendAsync(Db.Movement("b", 0, new Entry(id, Main, -2)));
        await journal.SaveChangesAsync();

        var one = (await _service.FindResponseAsync<StorableItemResponse>(id))!;
        // Main holds 5 - 2 = 3 and Spare holds 4 across the two movements.
        Assert.Equivalent(new { Barcodes = new[] { "1" }, Stock = new Dictionary<WarehouseId, decimal> { [Main] = 3, [Spare] = 4 } }, one);
        var many = await _service.GetResponsesAsync<StorableItemResponse, Filter>(new(10));
        Assert.Equivalent(one, many[0]);
        // nut has no barcode or movement, so both of its collections stay empty.
        Assert.Equal(("nut", 0, 0), (many[1].Name, many[1].Barcodes.Length, many[1].Stock.Count));
    }

    [Fact]
    public async Task Lists_items_by_text_warehouse_and_id_bounds_in_id_order() {
        var items = await Add("red bolt", "blue bolt", "red nut", "red pin");
        // red bolt and red nut are in Main; red pin matches the text but sits in Spare.
        Assert.Equal(["red bolt", "red nut"], await Names(new(10) { Query = "red", WarehouseId = Main }));
        // Inclusive bounds from item 1 to item 2 keep both ends.
        Assert.Equal(["blue bolt", "red nut"], await Names(new(10) { IdGte = items[1].Id, IdLte = items[2].Id }));
        // Strict bounds around items 1 and 3 keep only item 2.
        Assert.Equal(["red nut"], await Names(new(10) { IdGt = items[1].Id, IdLt = items[3].Id }));
        // A Limit of 2 keeps the first two in Id order.
        Assert.Equal(["red bolt", "blue bolt"], await Names(new(2)));
    }
}
