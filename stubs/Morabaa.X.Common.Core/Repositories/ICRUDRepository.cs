// Stand-in for the maker's Morabaa.X.Common.Core package.
namespace Morabaa.X.Common.Core.Repositories;

public interface ICRUDRepository<T> : ICRRepository<T> {
    Task UpdateAsync(T entity, CancellationToken cancellationToken = default);
    Task DeleteAsync(T entity, CancellationToken cancellationToken = default);
}
