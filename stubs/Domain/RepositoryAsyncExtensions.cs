// Stand-in for ABP's Volo.Abp.Ddd.Domain package: queries run on a repository.
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;

namespace Volo.Abp.Domain.Repositories;

public static class RepositoryAsyncExtensions
{
    public static async Task<TEntity> FirstOrDefaultAsync<TEntity, TKey>(this IRepository<TEntity, TKey> repository, Expression<Func<TEntity, bool>> predicate)
        where TEntity : Entity<TKey>
    {
        return await (await repository.GetQueryableAsync()).FirstOrDefaultAsync(predicate);
    }
}
