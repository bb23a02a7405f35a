// Stand-in for the maker's Morabaa.X.Common.Core package.
using Mapster;
using Morabaa.X.Common.Core.Repositories;

namespace Morabaa.X.Common.Core.Services;

public class CRUDService<T>(ICRUDRepository<T> repository) : ICRUDService<T> where T : class {
    protected ICRUDRepository<T> Repository { get; } = repository;

    public Task<T?> FindAsync(object id, CancellationToken cancellationToken = default) => Repository.FindAsync(id, cancellationToken);

    public async Task<TResponse?> FindResponseAsync<TResponse>(object id, CancellationToken cancellationToken = default) {
        if (await FindAsync(id, cancellationToken) is not { } entity)
            return default;
        var response = entity.Adapt<TResponse>();
        await FillAdditionalDetailsAsync(response, cancellationToken);
        return response;
    }

    public async Task<TResponse[]> GetResponsesAsync<TResponse, TQuery>(TQuery query, CancellationToken cancellationToken = default) {
        var responses = (await Repository.GetAsync(query, cancellationToken)).Adapt<TResponse[]>();
        await FillAdditionalDetailsAsync<TResponse>(responses, cancellationToken);
        return responses;
    }

    public Task AddAsync(T entity, CancellationToken cancellationToken = default) => SaveAsync(Repository.AddAsync(entity, cancellationToken), cancellationToken);

    public Task UpdateAsync(T entity, CancellationToken cancellationToken = default) => SaveAsync(Repository.UpdateAsync(entity, cancellationToken), cancellationToken);

    public Task DeleteAsync(T entity, CancellationToken cancellationToken = default) => SaveAsync(Repository.DeleteAsync(entity, cancellationToken), cancellationToken);

    private async Task SaveAsync(Task write, CancellationToken cancellationToken) {
        await write;
        await Repository.SaveChangesAsync(cancellationToken);
    }

    protected virtual Task FillAdditionalDetailsAsync<TResponse>(TResponse response, CancellationToken cancellationToken = default) => Task.CompletedTask;

    protected virtual Task FillAdditionalDetailsAsync<TResponse>(IEnumerable<TResponse> responses, CancellationToken cancellationToken = default) => Task.CompletedTask;
}
