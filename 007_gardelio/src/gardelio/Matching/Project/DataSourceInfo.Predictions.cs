using System.Linq;
using gardelio.DataProfile;
using VelviNex.Transformation;

namespace gardelio.Matching.Project
{
    /// <summary>
    /// Whether the source's column types are known, and whether its transformation types may be
    /// predicted from them.
    /// </summary>
    public partial class DataSourceInfo
    {
        /// <summary>
        /// Whether ProjectInfo.MakePredictionsAboutTransformationTypes may set the source's
        /// transformation types: at first it may, until the user edits the source's columns.
        /// </summary>
        public bool EnablePredictionsAboutTransformationTypes { get; set; } = true;

        /// <summary>Whether every column has a type, from the profiler or the user.</summary>
        public bool ProfileTypesAreDetermined
        {
            get { return Transformations().All(t => t.ProfiledType.Source != ProfSource.None); }
        }

        /// <summary>Whether some column's transformation type was neither predicted nor chosen by the user.</summary>
        public bool NeedShortProfiling
        {
            get { return Transformations().Any(t => t.TransformationTypeSource == TransformationTypesSource.Default); }
        }

        private System.Collections.Generic.IEnumerable<gardelio.Data.DataTransformation.ColumnTransformation> Transformations()
        {
            return Enumerable.Range(0, ColumnTransformationList.Count).Select(i => ColumnTransformationList[i]);
        }
    }
}
