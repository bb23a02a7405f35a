/*
 * Test helpers: a fresh in-memory context per call, a stock movement request builder, and Filter,
 * one record that serves as both item query and movement entry query.
 */
using Microsoft.EntityFrameworkCore;
using ProjectGimli.Common;
using ProjectGimli.Data;
using ProjectGimli.Inventory.Bookkeeping.Dtos;
using ProjectGimli.Inventory.Items.Dtos;
using ProjectGimli.Inventory.Items.Entities;
using ProjectGimli.Inventory.Warehouses.Entities;

namespace ProjectGimli.Tests;

static class Db {
    /// <summary>
    /// A random store name keeps each context's data apart from every other test's.
    /// </summary>
    public static GimliDbContext Create() =>
        new(new DbContextOptionsBuilder<GimliDbContext>().UseInMemoryDatabase(Guid.NewGuid().ToString()).Options);

    /// <summary>
    /// At is daysAgo days before now, so a larger daysAgo sorts earlier in movement queries.
    /// </summary>
    public static AddStockMovementRequest Movement(string externalId, int daysAgo, params Entry[] entries) =>
        new() { ExternalId = externalId, At = DateTimeOffset.UtcNow.AddDays(-daysAgo), Entries = [.. entries] };
}

public record struct Filter(int Limit, string Query = "", Guid? BusinessId = null, WarehouseId? WarehouseId = null, LocationId? LocationId = null,
    StorableItemId? IdGte = null, StorableItemId? IdLte = null, StorableItemId? IdGt = null, StorableItemId? IdLt = null, ItemId? ItemId = null,
    CombinationId? CombinationId = null, StorableItemId? StorableItemId = null) : IGetStockableItemsQuery, IGetStockMovementEntriesQuery;
