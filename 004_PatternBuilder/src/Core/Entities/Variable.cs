/*
 * Plain holder for four values, VariableName, Name, Value and RelationId, each a field behind a
 * pass-through property.
 */
using System;

namespace PatternBuilder.Core.Entities
{
    /// <summary>
    /// No validation takes place: strings start as null and RelationId as an empty Guid until
    /// assigned.
    /// </summary>
    public class Variable
    {
        #region Fields
        private string _variableName;
        private string _name;
        private string _value;
        private Guid _relationId;
        #endregion

        public Variable()
        {

        }

        #region Public properties
        public string VariableName
        {
            get
            {
                return _variableName;
            }
            set
            {
                _variableName = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        public Guid RelationId
        {
            get
            {
                return _relationId;
            }
            set
            {
                _relationId = value;
            }
        }
        #endregion
    }
}
