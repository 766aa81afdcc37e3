namespace Agilent.Infiniium.AppFW.Remote
{
    /// <summary>
    /// Specifies how certain dialogs should be suppresed
    /// </summary>
    public enum CustomPromptAction
    {
        /// <summary>
        /// Prompt will be factored into pass/fail criteria, but dialog will not be displayed and test will be aborted
        /// </summary>
        Abort,

        /// <summary>
        /// Prompt will be factored into pass/fail criteria, but dialog will not be displayed
        /// </summary>
        AutoRespond,

        /// <summary>
        /// Dialog will be displayed
        /// </summary>
        Display
    }
}
