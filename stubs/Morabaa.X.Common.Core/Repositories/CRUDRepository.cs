// Stand-in for the maker's Morabaa.X.Common.Core package.
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;

namespace Morabaa.X.Common.Core.Repositories;

public class CRUDRepository<T>(DbContext context) : ICRUDRepository<T> where T : class {
    protected DbContext Context { get; } = context;
    protected DbSet<T> Set => Context.Set<T>();

    public Task AddAsync(T entity, CancellationToken cancellationToken = default) => Set.AddAsync(entity, cancellationToken).AsTask();

    public Task<T?> FindAsync(object id, CancellationToken cancellationToken = default) => Set.FindAsync([id], cancellationToken).AsTask();

    public Task<T[]> GetAsync<TQuery>(TQuery query, CancellationToken cancellationToken = default) => Filter(Set, query).ToArrayAsync(cancellationToken);

    public Task<T[]> GetFilteredAsync(Expression<Func<T, bool>> filter, CancellationToken cancellationToken = default) => Set.Where(filter).ToArrayAsync(cancellationToken);

    public Task UpdateAsync(T entity, CancellationToken cancellationToken = default) => Task.FromResult(Set.Update(entity));

    public Task DeleteAsync(T entity, CancellationToken cancellationToken = default) => Task.FromResult(Set.Remove(entity));

    public Task<int> SaveChangesAsync(CancellationToken cancellationToken = default) => Context.SaveChangesAsync(cancellationToken);

    protected virtual IQueryable<T> Filter<TQuery>(IQueryable<T> source, TQuery query) => source;
}
