/*
 * Runs the stock journal through append, save, lookup, listing and deletion on one in-memory
 * store, then checks that invalid movements are refused.
 */
using ProjectGimli.Inventory.Bookkeeping.Data;
using ProjectGimli.Inventory.Items.Entities;
using ProjectGimli.Inventory.Warehouses.Entities;

namespace ProjectGimli.Tests;

public class JournalTests {
    static readonly StorableItemId Item = new(Guid.NewGuid()), Other = new(Guid.NewGuid());
    static readonly WarehouseId Warehouse = new(Guid.NewGuid());

    [Fact]
    public async Task Appends_finds_lists_and_deletes_movements_and_refuses_invalid_ones() {
        var db = Db.Create();
        var journal = new StockablesJournal(new StockMovementRepository(db));
        var first = await journal.AppendAsync(Db.Movement("a", 2, new Entry(Item, Warehouse, 5), new Entry(Other, Warehouse, 1)));
        var second = await journal.AppendAsync(Db.Movement("b", 1, new Entry(Item, Warehouse, -2)));
        await journal.AppendAsync(Db.Movement("c", 0, new Entry(Other, Warehouse, 4)));
        // Three movements plus four entries make 7 saved rows.
        Assert.Equal(7, await journal.SaveChangesAsync());
        // Clearing the tracker makes the reads below come from the store, so Entries must arrive
        // through AutoInclude.
        db.ChangeTracker.Clear();

        Assert.Equal(2, (await journal.FindAsync(first.Id)).Entries.Count);
        Assert.Equal(second.Id, (await journal.FindAsync("b")).Id);
        var query = new Filter(10) { StorableItemId = Item };
        // Movements a and b hold Item while c does not, and a is one day older than b.
        Assert.Equal([first.Id, second.Id], (await journal.GetAsync(query)).Select(x => x.Id));
        Assert.Equal([5m, -2m], (await journal.GetEntriesAsync(query)).Select(x => x.Amount));
        Assert.Single(await journal.GetEntriesAsync(query with { Limit = 1 }));

        await journal.DeleteAsync(first.Id);
        // Deleting a removes the movement and its two entries, 3 rows; the second delete finds
        // nothing and saves 0.
        Assert.Equal(3, await journal.SaveChangesAsync());
        await journal.DeleteAsync(first.Id);
        Assert.Equal(0, await journal.SaveChangesAsync());
        // An empty movement and one with a zero amount each break a StockMovement.IsValid rule.
        await Assert.ThrowsAsync<InvalidOperationException>(() => journal.AppendAsync(Db.Movement("a", 0)));
        await Assert.ThrowsAsync<InvalidOperationException>(() => journal.AppendAsync(Db.Movement("b", 0, new Entry(Item, Warehouse, 1), new Entry(Item, Warehouse, 0))));
    }
}
