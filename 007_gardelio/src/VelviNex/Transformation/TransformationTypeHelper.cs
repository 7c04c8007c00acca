using System;
using System.Collections.Generic;
using gardelio.Globalization;

namespace VelviNex.Transformation
{
    /// <summary>
    /// The shown names of the transformation types and of the columns of a ColumnTransformationList.
    /// </summary>
    public static class TransformationTypeHelper
    {
        /// <summary>The shown name of each transformation type, by its name.</summary>
        public static Dictionary<string, string> TransformationTypeDict
        {
            get { return Localizer.TransformationTypeHelper.TransformationTypes; }
        }

        /// <summary>The caption of each column of the list, by the column's name.</summary>
        public static Dictionary<string, string> GetColumnNameDictionary(ColumnTransformationList list)
        {
            var captions = new Dictionary<string, string>();
            for (int i = 0; i < list.ColumnCount; i++)
            {
                var name = list.GetColumnName(i);
                captions[name] = Localizer.GetLocalValue(name, Localizer.TransformationTypeHelper.ColumnNames);
            }

            return captions;
        }

        /// <summary>
        /// Whether the type named (by its name or its shown name) is one of the address parts that
        /// address verification reads.
        /// </summary>
        public static bool IsCassTransformation(string transformationType)
        {
            if (string.IsNullOrEmpty(transformationType))
            {
                return false;
            }

            var neutral = Localizer.GetNeutralValue(transformationType, TransformationTypeDict);
            TransformationTypes type;
            return Enum.TryParse(neutral, false, out type) && Enum.IsDefined(typeof(TransformationTypes), type) && IsCassTransformation(type);
        }

        public static bool IsCassTransformation(TransformationTypes transformationType)
        {
            switch (transformationType)
            {
                case TransformationTypes.CassAddress:
                case TransformationTypes.CassAddress2:
                case TransformationTypes.CassCity:
                case TransformationTypes.CassState:
                case TransformationTypes.CassZip:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>The type a name (or shown name) stands for; String for a name of no type.</summary>
        public static TransformationTypes Parse(string transformationType)
        {
            var neutral = Localizer.GetNeutralValue(transformationType ?? string.Empty, TransformationTypeDict);
            TransformationTypes type;
            return Enum.TryParse(neutral, false, out type) && Enum.IsDefined(typeof(TransformationTypes), type) ? type : TransformationTypes.String;
        }
    }
}
