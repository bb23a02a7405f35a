// Stand-in for the maker's Morabaa.X.Common.Core package.
namespace Morabaa.X.Common.Core.Services;

public interface ICRUDService<T> : IRService<T> {
    Task AddAsync(T entity, CancellationToken cancellationToken = default);
    Task UpdateAsync(T entity, CancellationToken cancellationToken = default);
    Task DeleteAsync(T entity, CancellationToken cancellationToken = default);
}
