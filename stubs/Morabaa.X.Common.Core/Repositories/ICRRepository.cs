// Stand-in for the maker's Morabaa.X.Common.Core package.
using System.Linq.Expressions;

namespace Morabaa.X.Common.Core.Repositories;

public interface ICRRepository<T> {
    Task AddAsync(T entity, CancellationToken cancellationToken = default);
    Task<T?> FindAsync(object id, CancellationToken cancellationToken = default);
    Task<T[]> GetAsync<TQuery>(TQuery query, CancellationToken cancellationToken = default);
    Task<T[]> GetFilteredAsync(Expression<Func<T, bool>> filter, CancellationToken cancellationToken = default);
    Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
}
