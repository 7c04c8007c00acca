namespace VelviNex.Transformation
{
    /// <summary>
    /// What a column of a source holds, and so what its transformed values are converted to. The
    /// Cass types name the parts of a postal address that address verification reads.
    /// </summary>
    public enum TransformationTypes
    {
        /// <summary>Text, as it is.</summary>
        String,

        /// <summary>A number with or without decimals; a value that is no number becomes empty.</summary>
        Number,

        /// <summary>A whole number; a value that is none becomes empty.</summary>
        Integer,

        /// <summary>A date (the time of day dropped); a value that is none becomes empty.</summary>
        Date,

        /// <summary>Yes or no (true, yes, y, 1 and false, no, n, 0); anything else becomes empty.</summary>
        Boolean,

        /// <summary>A phone number: its digits only, with a leading + kept.</summary>
        Phone,

        /// <summary>An e-mail address: trimmed and in lower case.</summary>
        Email,

        /// <summary>The street address line of a postal address.</summary>
        CassAddress,

        /// <summary>The second address line (suite, apartment) of a postal address.</summary>
        CassAddress2,

        /// <summary>The city of a postal address.</summary>
        CassCity,

        /// <summary>The state of a postal address.</summary>
        CassState,

        /// <summary>The ZIP code of a postal address.</summary>
        CassZip
    }

    /// <summary>Who chose the transformation type of a column.</summary>
    public enum TransformationTypesSource
    {
        /// <summary>Nobody: the type a new column starts with.</summary>
        Default,

        /// <summary>Predicted from the column's profiled type.</summary>
        Predicted,

        /// <summary>The user; predictions leave it as it is.</summary>
        UserDefined
    }
}
