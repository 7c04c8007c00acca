/*
 * An immutable pair of ids, GeneralId and DepentId, fixed by the constructor and exposed
 * read-only; PropertyInfo keeps a list of these pairs.
 */
using System;

namespace PatternBuilder.Core.Entities
{
    public class PropertyDefinitionRelation
    {
        public PropertyDefinitionRelation(Guid generalId, Guid depentId)
        {
            _generalId = generalId;
            _depentId = depentId;
        }

        private readonly Guid _generalId;
        public Guid GeneralId
        {
            get { return _generalId; }
        }

        private readonly Guid _depentId;
        public Guid DepentId
        {
            get { return _depentId; }
        }
    }
}
