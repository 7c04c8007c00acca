/*
 * Loads a project specification from the given file and renders its settings as four display
 * tables, returned in a fixed order: data sources, per-column standardization settings, matched
 * table pairs, and match definitions with their criteria. The project description is handed back
 * through the out parameter. Every table is filled from the same loaded ProjectSpec, and nothing
 * is written back to it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using VelviNex.Project.Descriptors;
using VelviNex.Project.Descriptors.DataSource;
using VelviNex.Project.Descriptors.MatchDefinition;
using VelviNex.Project.Descriptors.SourcePairs;
using VelviNex.Project.Helpers;

namespace gardelio.RunProjectWizard
{
    internal class InfoProjectSettings
    {
        /// <summary>
        /// The returned array holds the sources table at index 0, transformations at 1, pairs at 2
        /// and definitions at 3, so anything that reads them by position depends on this order.
        /// </summary>
        internal static DataTable[] Generate(string fullProjectName, out string description)
        {
            var tables = new List<DataTable>();

            //General
            var tbl = new DataTable();
            DataRow dr;

            var p = new VelviNex.Project.Descriptors.ProjectSpec();
            ProjectSpecHelper.LoadProject(p, fullProjectName);


            description = p.Description;
            List<DataSourceSpec> ds = p.DataSource.DataSources;
            tbl.Columns.Add("Type", typeof(string));
            tbl.Columns.Add("Table Name", typeof(string));
            tbl.Columns.Add("Configuration String", typeof(string));

            // One row per data source, in the project's order; an empty source list yields a table
            // with its three columns but no rows.
            foreach (DataSourceSpec t in ds)
            {
                dr = tbl.NewRow();
                dr["Table Name"] = t.Configuration.OriginalTableName;
                dr["Type"] = t.Configuration.DataSourceTypeDescription;
                dr["Configuration String"] = t.Configuration.ConfigurationString;

                tbl.Rows.Add(dr);
            }

            tables.Add(tbl);

            //Transformation
            tbl = new DataTable();
            tbl.Columns.Add("Table Name", typeof(string));
            tbl.Columns.Add("Column", typeof(string));
            tbl.Columns.Add("Settings", typeof(string));

            foreach (DataSourceSpec t in ds)
            {
                string tableName = t.Configuration.OriginalTableName;
                // A column's settings are split over up to four rows: the boolean switches, the
                // chosen type, the replacement and character options, then WordSmith. Each time a
                // row is added, a fresh row prefilled with table and column is started, and a row
                // still unused when the column ends is dropped without being added.
                foreach (ColumnTransformationSpec ct in t.StandardizedInfo.Transformations)
                {
                    dr = tbl.NewRow();
                    dr["Table Name"] = tableName;
                    dr["Column"] = ct.FieldName;
                    // Settings text is built with Add; for example, with ChangeCase and LowerCase
                    // set, the first row's Settings becomes "Change Case; Lower Case; ".
                    var str = "";
                    if (ct.ChangeCase)
                        Add(ref str, "Change Case");
                    if (ct.CopyField)
                        Add(ref str, "Copy Field");
                    if (ct.LowerCase)
                        Add(ref str, "Lower Case");
                    if (ct.UpperCase)
                        Add(ref str, "Upper Case");
                    if (ct.RemoveDigits)
                        Add(ref str, "Remove Digits");
                    if (ct.RemoveLetters)
                        Add(ref str, "Remove Letters");
                    if (ct.RemoveNonPrintableCharacters)
                        Add(ref str, "Remove Non Printable");
                    if (ct.RemoveSpaces)
                        Add(ref str, "Remove Spaces");
                    if (ct.RemoveTrailingSpaces)
                        Add(ref str, "RemoveTrailingSpaces");
                    if (ct.RemoveLeadingSpaces)
                        Add(ref str, "RemoveLeadingSpaces");
                    if (ct.ReplaceOsWithZeros)
                        Add(ref str, "O -> 0");
                    if (ct.ReplaceZerosWithOs)
                        Add(ref str, "0 -> O");
                    if (!string.IsNullOrEmpty(str))
                    {
                        dr["Settings"] = str;

                        tbl.Rows.Add(dr);

                        dr = tbl.NewRow();
                        dr["Table Name"] = tableName;
                        dr["Column"] = ct.FieldName;
                        str = "";
                    }

                    if (!string.IsNullOrEmpty(ct.Type))
                    {
                        dr["Settings"] = "Choose type:" + ct.Type;
                        tbl.Rows.Add(dr);
                        dr = tbl.NewRow();
                        dr["Table Name"] = tableName;
                        dr["Column"] = ct.FieldName;
                        str = "";
                    }

                    if (!string.IsNullOrEmpty(ct.ReplacementForNonPrintableCharacters))
                        Add(ref str, "Replacement For Non Printable -" + ct.ReplacementForNonPrintableCharacters);

                    if (!string.IsNullOrEmpty(ct.ReplacementForEmptyValues))
                    {
                        Add(ref str, "Replacement For Empty -" + ct.ReplacementForEmptyValues);
                    }

                    // Proper case counts as switched on only when its trimmed value begins with
                    // '+'.
                    if (ct.ProperCase.Trim().StartsWith("+"))
                        Add(ref str, "Proper Case");

                    if (!string.IsNullOrEmpty(ct.CharactersToReplace))
                        Add(ref str, "Replace Characters");
                    if (!string.IsNullOrEmpty(ct.CharactersToRemove))
                        Add(ref str, "Characters To Remove -" + ct.CharactersToRemove);

                    if (!string.IsNullOrEmpty(str))
                    {
                        dr["Settings"] = str;

                        tbl.Rows.Add(dr);

                        dr = tbl.NewRow();
                        dr["Table Name"] = tableName;
                        dr["Column"] = ct.FieldName;
                        str = "";
                    }

                    // Zeros are blanked before the emptiness test, so a value made only of '0'
                    // characters and spaces, such as "000", adds no row, while a row that is added
                    // shows the untouched trimmed value.
                    if (!string.IsNullOrEmpty(ct.WordSmith.Replace('0', ' ').Trim()))
                    {
                        dr["Settings"] = "WordSmith :" + ct.WordSmith.Trim();
                        tbl.Rows.Add(dr);
                    }
                }
            }
            tables.Add(tbl);

            //Match Template
            tbl = new DataTable();

            // Every ordered pair (i, j) whose flag is set gives one entry, including i == j and
            // both directions; for example, with tables A and B and only [0,1] set, the single
            // entry is "A - B".
            var templates = new List<string>();
            SourcePairsSpec pairs = p.MatchingDataSourcePairs;
            int count = pairs.Count;
            for (int i = 0; i < count; i++)
                for (int j = 0; j < count; j++)
                    if (pairs[i, j])
                        templates.Add(pairs.TableNames[i] + " - " + pairs.TableNames[j]);

            tbl.Columns.Add("Pairs", typeof(string));

            foreach (string template in templates)
            {
                dr = tbl.NewRow();
                dr["Pairs"] = template;

                tbl.Rows.Add(dr);
            }

            tables.Add(tbl);

            //Match Definitions and Mapped Fields
            tbl = new DataTable();
            tbl.Columns.Add("Match Definitions", typeof(string));
            tbl.Columns.Add("Match Criteria", typeof(string));

            int num = 1;
            // Definitions are labelled from 1 in list order.
            foreach (DefinitionSpec definition in p.MatchDefinition.Definitions.Definitions)
            {
                // The criteria cell starts as DBNull, which concatenates with a string as empty
                // text, so the first criterion begins the cell's text.
                dr = tbl.NewRow();
                dr["Match Definitions"] = string.Format("Definition {0}", num++);
                foreach (var cr in definition.MatchCriteriaList)
                {
                    int cnt = 1;
                    string s = "";
                    // Each table/field entry of the criterion becomes "[table : field] ", appended
                    // in dictionary order.
                    foreach (KeyValuePair<string, string> kvp in cr.TableFieldDictionary)
                        s = s + "[" + kvp.Key + " : " + kvp.Value + "] ";

                    // Each criterion is appended to the same cell, so a definition's row shows
                    // all of its criteria.
                    dr["Match Criteria"] = dr["Match Criteria"] + string.Format(" MatchCriteria {0}: {1}", cnt++, s);
                }
                tbl.Rows.Add(dr);
            }

            tables.Add(tbl);

            return tables.ToArray();
        }

        /// <summary>
        /// Appends the text followed by "; " to the running string, so items accumulate with a
        /// trailing separator and an untouched string stays empty.
        /// </summary>
        private static void Add(ref string s, string add)
        {
            s = s + add + "; ";
        }
    }
}
