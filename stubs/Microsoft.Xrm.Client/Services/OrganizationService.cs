// Stub of Microsoft.Xrm.Client.Services.OrganizationService, and the plain stand-in for the CRM
// organization: no server can be had, so the records come from the XML file that the connection's
// Url names (a path or a file: URL), read afresh on each call. The file's root holds one element
// per record, named after the entity (importjob), with an "id" attribute holding its GUID; each
// attribute of the record is a child element holding its text, and an absent child is null.
// Nobody is signed in.
using System;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;

namespace Microsoft.Xrm.Client.Services
{
    public class OrganizationService : IOrganizationService
    {
        private readonly CrmConnection connection;

        public OrganizationService(CrmConnection connection)
        {
            this.connection = connection;
        }

        public Entity Retrieve(string entityName, Guid id, ColumnSet columnSet)
        {
            var entity = ReadRecords(entityName).FirstOrDefault(e => e.Id == id);
            if (entity == null)
            {
                throw new InvalidOperationException(string.Format("{0} With Id = {1} Does Not Exist", entityName, id));
            }
            return entity;
        }

        public EntityCollection RetrieveMultiple(QueryBase query)
        {
            var expression = (QueryExpression)query;
            var conditions = expression.Criteria.Conditions;
            if (conditions.Any(c => c.Operator != ConditionOperator.Null))
            {
                throw new NotSupportedException("Only the Null condition operator is supported.");
            }
            var entities = ReadRecords(expression.EntityName)
                .Where(e => conditions.All(c => !e.Attributes.Contains(c.AttributeName)));
            return new EntityCollection(entities.ToList()) { EntityName = expression.EntityName };
        }

        private Entity[] ReadRecords(string entityName)
        {
            Uri uri;
            var path = Uri.TryCreate(connection.Url, UriKind.Absolute, out uri) && uri.IsFile ? uri.LocalPath : connection.Url;
            return XDocument.Load(path).Root.Elements(entityName).Select(record =>
            {
                var entity = new Entity(entityName, new Guid((string)record.Attribute("id")));
                foreach (var attribute in record.Elements())
                {
                    entity[attribute.Name.LocalName] = attribute.Value;
                }
                return entity;
            }).ToArray();
        }

        public Guid Create(Entity entity)
        {
            throw new NotSupportedException();
        }

        public void Update(Entity entity)
        {
            throw new NotSupportedException();
        }

        public void Delete(string entityName, Guid id)
        {
            throw new NotSupportedException();
        }

        public OrganizationResponse Execute(OrganizationRequest request)
        {
            throw new NotSupportedException();
        }

        public void Associate(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities)
        {
            throw new NotSupportedException();
        }

        public void Disassociate(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities)
        {
            throw new NotSupportedException();
        }
    }
}
