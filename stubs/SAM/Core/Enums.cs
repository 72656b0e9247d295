// Stand-in for the SAM.Core enums the project calls (SAM, which no registry serves).
namespace SAM.Core
{
    public enum DelimitedFileType
    {
        Undefined,
        Csv,
        TabDelimited,
        Txt,
    }

    public enum NumberComparisonType
    {
        Undefined,
        Equals,
        NotEquals,
        Greater,
        GreaterOrEquals,
        Less,
        LessOrEquals,
    }

    public enum TextComparisonType
    {
        Undefined,
        Equals,
        NotEquals,
        StartsWith,
        EndsWith,
        Contains,
        NotContains,
        /// <summary>
        /// Equal once white space and letter case are ignored.
        /// </summary>
        Other,
    }

    public enum CountryCode
    {
        None,
        Poland,
        Germany,
        Austria,
    }
}
