/*
 * Builds the item service, stock journal and offer service over one in-memory GimliDbContext so
 * they share data. It then adds an item with a barcode and two stock movements, prints the item's
 * response, and prints the free quantity an offer grants for two purchase sizes.
 */
using Microsoft.EntityFrameworkCore;
using Morabaa.X.Common.Core.Repositories;
using ProjectGimli.Catalog.Offers.Data;
using ProjectGimli.Catalog.Offers.Services;
using ProjectGimli.Data;
using ProjectGimli.Inventory.Bookkeeping.Data;
using ProjectGimli.Inventory.Bookkeeping.Dtos;
using ProjectGimli.Inventory.Items.Data;
using ProjectGimli.Inventory.Items.Dtos;
using ProjectGimli.Inventory.Items.Entities;
using ProjectGimli.Inventory.Items.Services;
using ProjectGimli.Traits.Barcodes.Entities;
using ProjectGimli.Traits.UnitOfMeasures.Entities;

var db = new GimliDbContext(new DbContextOptionsBuilder<GimliDbContext>().UseInMemoryDatabase("example").Options);
var barcodes = new CRUDRepository<Barcode>(db);
var items = new StorableItemService(new StorableItemRepository(db), barcodes, new CRUDRepository<Quantity>(db), new CRUDRepository<UnitOfMeasure>(db));
var journal = new StockablesJournal(new StockMovementRepository(db));
var offers = new QuantityOfferService(new QuantityOfferRepository(db));

var item = new StorableItem { Name = "Bolt", WarehouseId = new(Guid.NewGuid()) };
await items.AddAsync(item);
// PrincipleId gets the id's text, which StorableItemId.ToString gives as the bare Guid.
await barcodes.AddAsync(new Barcode { PrincipleId = item.Id.ToString(), Code = "6291041500213" });
await barcodes.SaveChangesAsync();
foreach (var amount in new[] { 5m, -2m })
    await journal.AppendAsync(new AddStockMovementRequest { Entries = [new(item.Id, item.WarehouseId, amount)] });
// One save stores both movements before the response is built from the store.
await journal.SaveChangesAsync();
var response = (await items.FindResponseAsync<StorableItemResponse>(item.Id))!;
Console.WriteLine($"{response.Name}: barcodes {string.Join(", ", response.Barcodes)}; stock {string.Join(", ", response.Stock)}");

var offer = new ProjectGimli.Catalog.Offers.Entities.QuantityOffer { CatalogItemId = new(Guid.NewGuid()), MinimumQuantity = 3, GivenQuantity = 1, StartsAt = DateTimeOffset.UtcNow, EndsAt = DateTimeOffset.UtcNow.AddDays(1) };
await offers.AddAsync(offer);
foreach (var quantity in new[] { 2m, 7m })
    Console.WriteLine($"buy {quantity}, get {await offers.CalculateGivenQuantityAsync(new() { CatalogItemId = offer.CatalogItemId, Quantity = quantity })} free");
