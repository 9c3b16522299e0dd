namespace DALDAREL.Core.Base.Csv
{
    /// <summary>
    /// Defines the behavior on empty lines when reading a CSV file.
    /// </summary>
    public enum EmptyLineBehaviorEnum
    {
        /// <summary>
        /// Any empty line in a CSV file is being returned as an array containing no items (Count=0).
        /// </summary>
        NoColumns,
        /// <summary>
        /// Any empty line in a CSV file is being returned as an empty (Count=1) string array.
        /// </summary>
        EmptyColumn,
        /// <summary>
        /// The empty line is being ignored.
        /// </summary>
        Ignore,
        /// <summary>
        /// Means empty line stops the parsing. Conceptually stream has ended if it finds an empty line.
        /// </summary>
        EndOfFile,
    }
}
