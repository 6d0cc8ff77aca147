// Stand-in for ABP's Volo.Abp.EntityFrameworkCore package: the EF Core repository base. Each write is
// saved at once and then published as a distributed entity event when the entity type is selected in
// AbpDistributedEntityEventOptions.
using System.Linq.Expressions;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Entities.Events.Distributed;
using Volo.Abp.EventBus.Distributed;

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore;

public abstract class EfCoreRepository<TDbContext, TEntity, TKey>(TDbContext dbContext) : IRepository<TEntity, TKey>, ITransientDependency
    where TDbContext : DbContext
    where TEntity : Entity<TKey>
{
    // Set by LazyServiceProviderConventionalRegistrar when the container builds the repository.
    public IAbpLazyServiceProvider LazyServiceProvider { get; set; }
    protected DbSet<TEntity> DbSet => dbContext.Set<TEntity>();

    public Task<IQueryable<TEntity>> GetQueryableAsync() => Task.FromResult<IQueryable<TEntity>>(DbSet);

    public Task<List<TEntity>> GetListAsync() => DbSet.ToListAsync();

    /// <summary>
    /// This stub ignores includeDetails; in ABP, true loads the entity's configured details.
    /// </summary>
    public Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate, bool includeDetails = false) => DbSet.Where(predicate).ToListAsync();

    public async Task<TEntity> GetAsync(TKey id) => await DbSet.FindAsync(id) ?? throw new EntityNotFoundException(typeof(TEntity), id);

    public async Task<TEntity> InsertAsync(TEntity entity)
    {
        DbSet.Add(entity);
        return await SaveAndPublishAsync(entity, typeof(EntityCreatedEto<>));
    }

    public async Task<TEntity> UpdateAsync(TEntity entity)
    {
        DbSet.Update(entity);
        return await SaveAndPublishAsync(entity, typeof(EntityUpdatedEto<>));
    }

    public async Task DeleteAsync(TKey id)
    {
        var entity = await DbSet.FindAsync(id);
        if (entity != null)
        {
            DbSet.Remove(entity);
            await SaveAndPublishAsync(entity, typeof(EntityDeletedEto<>));
        }
    }

    private async Task<TEntity> SaveAndPublishAsync(TEntity entity, Type eventType)
    {
        await dbContext.SaveChangesAsync();
        var options = LazyServiceProvider.LazyGetRequiredService<IOptions<AbpDistributedEntityEventOptions>>().Value;
        // In this stub, a selected type with no ETO mapping publishes nothing; ABP instead
        // publishes a generic EntityEto holding the type name and keys.
        if (options.AutoEventSelectors.Contains(typeof(TEntity)) && options.EtoMappings.TryGetValue(typeof(TEntity), out var etoType))
        {
            var eto = LazyServiceProvider.LazyGetRequiredService<IMapper>().Map(entity, typeof(TEntity), etoType);
            eventType = eventType.MakeGenericType(etoType);
            await LazyServiceProvider.LazyGetRequiredService<IDistributedEventBus>().PublishAsync(eventType, Activator.CreateInstance(eventType, eto));
        }
        return entity;
    }
}
