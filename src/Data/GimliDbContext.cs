/*
 * Builds the EF Core model for offers, items, quantities, barcodes, units and stock movements.
 * ConfigureConventions also maps each value type in this assembly that has a Guid Value property
 * to a plain Guid column through IdConverter.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using ProjectGimli.Catalog.Offers.Entities;
using ProjectGimli.Inventory.Bookkeeping.Entities;
using ProjectGimli.Inventory.Items.Entities;
using ProjectGimli.Traits.Barcodes.Entities;
using ProjectGimli.Traits.UnitOfMeasures.Entities;

namespace ProjectGimli.Data;

/// <summary>
/// The project's entities; the caller picks the database provider through the options.
/// </summary>
public class GimliDbContext(DbContextOptions<GimliDbContext> options) : DbContext(options) {
    protected override void OnModelCreating(ModelBuilder modelBuilder) {
        modelBuilder.Entity<QuantityOffer>();
        modelBuilder.Entity<StorableItem>();
        modelBuilder.Entity<Quantity>();
        modelBuilder.Entity<Barcode>();
        modelBuilder.Entity<UnitOfMeasure>();
        // Every StockMovement query, Find included, loads its entries without an Include; the
        // journal tests rely on this after clearing the tracker.
        modelBuilder.Entity<StockMovement>().Navigation(x => x.Entries).AutoInclude();
    }

    // Stores each id (a struct with a Guid Value) as the Guid.
    protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder) {
        foreach (var id in typeof(GimliDbContext).Assembly.GetTypes().Where(x => x.IsValueType && x.GetProperty("Value")?.PropertyType == typeof(Guid)))
            configurationBuilder.Properties(id).HaveConversion(typeof(IdConverter<>).MakeGenericType(id));
    }

    /// <summary>
    /// Reads Value by reflection and rebuilds the id through a constructor taking one Guid; a
    /// matched type without such a constructor fails when a value is read back.
    /// </summary>
    private class IdConverter<TId>() : ValueConverter<TId, Guid>(
        x => (Guid)typeof(TId).GetProperty("Value")!.GetValue(x)!,
        x => (TId)Activator.CreateInstance(typeof(TId), x)!);
}
