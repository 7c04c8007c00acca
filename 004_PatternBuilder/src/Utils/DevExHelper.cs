using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;
using log4net;

namespace PatternBuilder.Utils
{
    /// <summary>
    /// Some common functionality, depends on dev ex wrapper.
    /// </summary>
    public static class DevExHelper
    {
        /// <summary>
        ///     The Logging instance.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(typeof(DevExHelper));

        /// <summary>
        ///     Fills LookUpEdit with enum values.
        /// </summary>
        /// <typeparam name="TEnumType">Enum.</typeparam>
        /// <param name="edit">
        ///     <see cref="DevExpress.XtraEditors.LookUpEdit" />
        /// </param>
        public static void FillLookUpFromEnum<TEnumType>(DevExpress.XtraEditors.LookUpEdit edit)
        {
            // Errors are logged and the editor is left with no data source, so a bad type argument
            // results in an empty list rather than an exception.
            try
            {
                edit.Properties.DataSource = GetEnumItems<TEnumType>();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                edit.Properties.DataSource = null;
            }
        }

        /// <summary>
        /// Casing differs from FillLookUpFromEnum; this overload targets repository items used in
        /// grid editors.
        /// </summary>
        public static void FillLookupFromEnum<TEnumType>(RepositoryItemLookUpEdit edit)
        {
            try
            {
                edit.DataSource = GetEnumItems<TEnumType>();

                // Default member names are set only if none were configured, so existing bindings
                // are kept.
                if (edit.ValueMember == null)
                    edit.ValueMember = "Value";
                if (edit.DisplayMember == null)
                    edit.DisplayMember = "Name";
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                edit.DataSource = null;
            }
        }

        /// <summary>
        ///     Builds a list of lookup items, one for each name of the enum.
        /// </summary>
        /// <typeparam name="TEnumType">Enum.</typeparam>
        /// <returns>List of lookup items.</returns>
        private static List<LookUpEditEnumItem<TEnumType>> GetEnumItems<TEnumType>()
        {
            // The items follow the order of Enum.GetNames, which sorts by underlying value.
            List<LookUpEditEnumItem<TEnumType>> items = new List<LookUpEditEnumItem<TEnumType>>();
            // Enum.GetNames throws ArgumentException when TEnumType is not an enum, and the
            // callers catch it.
            foreach (string name in Enum.GetNames(typeof(TEnumType)))
            {
                items.Add(new LookUpEditEnumItem<TEnumType>(name));
            }

            return items;
        }
    }
}
