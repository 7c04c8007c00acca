using System.Collections.Generic;
using System.Windows.Forms;
using global::PatternBuilder.RegExpEditor.RegexpStorage;
using global::PatternBuilder.RegularExpressions;
using global::PatternBuilder.Storage.MsSqlStorage;

namespace gardelio
{
    /// <summary>
    /// The main program's way into the Pattern Builder: the pattern list opens in pick mode, with
    /// its commands to create, edit and remove patterns, and the picked pattern comes back. The
    /// patterns are those of DataContext.ProjectSpecificRegexpStorage; when no storage is set yet,
    /// one with the predefined patterns is set.
    /// </summary>
    public static class PatternBuilderDialogHelper
    {
        /// <summary>
        /// Lets the user pick (and create or edit) a pattern, opening on the pattern whose
        /// expression is given. True when a pattern was picked with OK: regexps holds it,
        /// newExpression and selectedRegexName are its expression and name. Otherwise regexps is
        /// empty, newExpression is the given expression and selectedRegexName is null.
        /// patternsChanged is raised for each pattern created, edited or removed in the list,
        /// picked or not.
        /// </summary>
        public static bool EditPattern(string expression, out List<Regexp> regexps, out string newExpression, out string selectedRegexName, System.EventHandler patternsChanged = null)
        {
            regexps = new List<Regexp>();
            newExpression = expression;
            selectedRegexName = null;
            if (DataContext.ProjectSpecificRegexpStorage == null)
            {
                var storage = new RegexpStorage();
                storage.LoadPredefinedValues();
                DataContext.ProjectSpecificRegexpStorage = storage;
            }

            using (var dialog = new PatternListDialog(true))
            {
                dialog.PatternControl.DataChanged += patternsChanged;
                dialog.SelectExpression(expression);
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                regexps = dialog.SelectedRegexps;
            }

            if (regexps.Count == 0)
            {
                return false;
            }

            newExpression = regexps[0].Expression;
            selectedRegexName = regexps[0].Name;
            return true;
        }
    }
}
