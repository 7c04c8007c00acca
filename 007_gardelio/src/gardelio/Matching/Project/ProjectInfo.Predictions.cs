using gardelio.DataProfile;
using VelviNex.Transformation;

namespace gardelio.Matching.Project
{
    /// <summary>
    /// The column types short profiling finds, and the transformation types predicted from them.
    /// </summary>
    public partial class ProjectInfo
    {
        /// <summary>
        /// Takes the type the profiler found for each column of the source into the column's
        /// transformation, except where the user chose the type. Returns whether a type changed.
        /// </summary>
        public bool RefreshProfiledTypes(DataSourceInfo dataSourceInfo, Profiler.Profiler profiler, bool isFullProfiling)
        {
            var changed = false;
            var transformations = dataSourceInfo.ColumnTransformationList;
            for (int i = 0; i < profiler.RecordCount; i++)
            {
                var profile = profiler[i];
                for (int j = 0; j < transformations.Count; j++)
                {
                    var transformation = transformations[j];
                    if (transformation.FieldName != profile.ColumnName
                        || transformation.ProfiledType.Source == ProfSource.UserDefined
                        || (transformation.ProfiledType.Source == ProfSource.BuiltIn && transformation.ProfiledType.Type == profile.Type.Type))
                    {
                        continue;
                    }

                    var type = new ProfiledType();
                    type.SetType(profile.Type.Type, ProfSource.BuiltIn);
                    transformation.ProfiledType = type;
                    changed = true;
                }
            }

            return changed;
        }

        /// <summary>
        /// Where the source allows predictions, sets the transformation type of each column whose
        /// type the user did not choose from the column's profiled type. Returns whether a
        /// transformation type changed.
        /// </summary>
        public bool MakePredictionsAboutTransformationTypes(DataSourceInfo dataSourceInfo)
        {
            if (!dataSourceInfo.EnablePredictionsAboutTransformationTypes)
            {
                return false;
            }

            var changed = false;
            var transformations = dataSourceInfo.ColumnTransformationList;
            for (int i = 0; i < transformations.Count; i++)
            {
                var transformation = transformations[i];
                if (transformation.TransformationTypeSource == TransformationTypesSource.UserDefined
                    || transformation.ProfiledType.Source == ProfSource.None)
                {
                    continue;
                }

                var predicted = PredictTransformationType(transformation.ProfiledType.Type);
                if (transformation.TransformationType != predicted
                    || transformation.TransformationTypeSource != TransformationTypesSource.Predicted)
                {
                    transformation.TransformationType = predicted;
                    transformation.TransformationTypeSource = TransformationTypesSource.Predicted;
                    changed = true;
                }
            }

            return changed;
        }

        private static TransformationTypes PredictTransformationType(ProfTypes type)
        {
            switch (type)
            {
                case ProfTypes.Digit:
                    return TransformationTypes.Integer;
                case ProfTypes.Numeric:
                case ProfTypes.Decimal:
                case ProfTypes.Float:
                    return TransformationTypes.Number;
                case ProfTypes.Date:
                case ProfTypes.Time:
                    return TransformationTypes.Date;
                case ProfTypes.Boolean:
                    return TransformationTypes.Boolean;
                case ProfTypes.Phone:
                    return TransformationTypes.Phone;
                case ProfTypes.Email:
                    return TransformationTypes.Email;
                default:
                    return TransformationTypes.String;
            }
        }
    }
}
