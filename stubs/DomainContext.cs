// Stand-in for WCF RIA Services' DomainContext and what it loads through: reads a query's
// entities from the service with DataContractSerializer and tracks their changes.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;

namespace System.ServiceModel.DomainServices.Client
{
    public abstract class DomainContext
    {
        private readonly DomainClient domainClient;

        protected DomainContext(DomainClient domainClient)
        {
            this.domainClient = domainClient;
            EntityContainer = CreateEntityContainer();
        }

        public bool HasChanges
        {
            get { return EntityContainer.Entities.Any(entity => entity.HasChanges); }
        }

        protected EntityContainer EntityContainer { get; }

        public void Load<TEntity>(EntityQuery<TEntity> query) where TEntity : Entity
        {
            // Loads synchronously and returns nothing, unlike RIA Services, whose Load completes
            // asynchronously and returns a LoadOperation.
            EntityContainer.GetEntitySet<TEntity>().Merge(domainClient.Query(query));
        }

        public void RejectChanges()
        {
            foreach (Entity entity in EntityContainer.Entities)
            {
                entity.RejectChanges();
            }
        }

        protected abstract EntityContainer CreateEntityContainer();

        protected EntityQuery<TEntity> CreateQuery<TEntity>(string queryName, IDictionary<string, object> parameters, bool hasSideEffects, bool isComposable) where TEntity : Entity
        {
            // Only the query name is kept; this stub ignores parameters, hasSideEffects and
            // isComposable.
            return new EntityQuery<TEntity>(queryName);
        }

        protected void ValidateMethod(string methodName, IDictionary<string, object> parameters)
        {
            if (parameters == null)
            {
                return;
            }
            foreach (ParameterInfo parameter in GetType().GetMethod(methodName).GetParameters())
            {
                Validator.ValidateValue(parameters[parameter.Name], new ValidationContext(this, null, null) { MemberName = parameter.Name },
                    parameter.GetCustomAttributes(typeof(ValidationAttribute), true).Cast<ValidationAttribute>());
            }
        }
    }

    public abstract class DomainClient
    {
        protected internal abstract IEnumerable<TEntity> Query<TEntity>(EntityQuery<TEntity> query) where TEntity : Entity;
    }

    public sealed class WebDomainClient<TContract> : DomainClient
    {
        private readonly Uri serviceUri;

        public WebDomainClient(Uri serviceUri)
        {
            this.serviceUri = serviceUri;
        }

        protected internal override IEnumerable<TEntity> Query<TEntity>(EntityQuery<TEntity> query)
        {
            using (WebClient client = new WebClient())
            using (Stream stream = client.OpenRead(serviceUri + "/" + query.QueryName))
            {
                return (List<TEntity>)new DataContractSerializer(typeof(List<TEntity>)).ReadObject(stream);
            }
        }
    }

    public abstract class EntityContainer
    {
        private readonly Dictionary<Type, IEnumerable<Entity>> entitySets = new Dictionary<Type, IEnumerable<Entity>>();

        internal IEnumerable<Entity> Entities
        {
            get { return entitySets.Values.SelectMany(entitySet => entitySet); }
        }

        public EntitySet<TEntity> GetEntitySet<TEntity>() where TEntity : Entity
        {
            return (EntitySet<TEntity>)entitySets[typeof(TEntity)];
        }

        protected void CreateEntitySet<TEntity>(EntitySetOperations supportedOperations) where TEntity : Entity
        {
            // This stub ignores supportedOperations, so no set limits which operations it allows.
            entitySets.Add(typeof(TEntity), new EntitySet<TEntity>());
        }
    }

    public sealed class EntitySet<TEntity> : IEnumerable<TEntity> where TEntity : Entity
    {
        private readonly List<TEntity> entities = new List<TEntity>();

        public IEnumerator<TEntity> GetEnumerator()
        {
            return entities.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal void Merge(IEnumerable<TEntity> loaded)
        {
            foreach (TEntity entity in loaded)
            {
                if (!entities.Any(known => Equals(known.GetIdentity(), entity.GetIdentity())))
                {
                    entities.Add(entity);
                }
            }
        }
    }

    public enum EntitySetOperations
    {
        All
    }

    public sealed class EntityQuery<TEntity> where TEntity : Entity
    {
        internal EntityQuery(string queryName)
        {
            QueryName = queryName;
        }

        public string QueryName { get; }
    }

    // The types that the service contract names; nothing here reads them.
    public sealed class QueryResult<T>
    {
    }

    public sealed class ChangeSetEntry
    {
    }

    public sealed class DomainServiceFault
    {
    }
}
