// Stand-in for the maker's Morabaa.X.Common.Core package.
namespace Morabaa.X.Common.Core.Services;

public interface IRService<T> {
    Task<T?> FindAsync(object id, CancellationToken cancellationToken = default);
    Task<TResponse?> FindResponseAsync<TResponse>(object id, CancellationToken cancellationToken = default);
    Task<TResponse[]> GetResponsesAsync<TResponse, TQuery>(TQuery query, CancellationToken cancellationToken = default);
}
