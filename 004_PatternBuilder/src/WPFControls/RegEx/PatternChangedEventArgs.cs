/*
 * Event data that carries a regular-expression record and its relation items; the constructor
 * stores both and the read-only properties return them unchanged.
 */
namespace PatternBuilder.WPFControls.RegEx
{
    using System;
    using System.Collections.Generic;

    public class PatternChangedEventArgs : EventArgs
    {
        private Storage.MsSqlStorage.Regexp _trigger;
        private List<BusinessLayer.RegularExpression.RegexpRelationItem> _relations;

        /// <summary>
        /// Neither argument is checked, so a null is stored and later returned as null.
        /// </summary>
        public PatternChangedEventArgs(Storage.MsSqlStorage.Regexp trigger, List<BusinessLayer.RegularExpression.RegexpRelationItem> relations)
        {
            this.SetPattern(trigger);
            this.SetRelations(relations);
        }

        public Storage.MsSqlStorage.Regexp Pattern => this._trigger;

        private void SetPattern(Storage.MsSqlStorage.Regexp e)
        {
            this._trigger = e;
        }

        /// <summary>
        /// This returns the caller's own list reference, so changes made to that list after
        /// construction show through here.
        /// </summary>
        public List<BusinessLayer.RegularExpression.RegexpRelationItem> Relations => this._relations;

        private void SetRelations(List<BusinessLayer.RegularExpression.RegexpRelationItem> e)
        {
            this._relations = e;
        }
    }
}
