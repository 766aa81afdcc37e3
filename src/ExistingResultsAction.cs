namespace Agilent.Infiniium.AppFW.Remote
{
    /// <summary>
    /// Specifies options for how new results are handled when existing results are in the results table.
    /// </summary>
    public enum ExistingResultsAction
    {
        /// <summary>
        /// Prompt the user whether to clear or append the results.  If the user elects to clear the results the run will abort.
        /// </summary>
        Append,

        /// <summary>
        /// Clear all prior results
        /// </summary>
        Replace
    }
}
