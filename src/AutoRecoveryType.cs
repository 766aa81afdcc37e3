namespace Agilent.Infiniium.AppFW.Remote
{
    /// <summary>
    /// Provides constant values for saving automatic recovery to project at the end of each trial or run.
    /// </summary>
    public enum AutoRecoveryType
    {
        /// <summary>
        /// If enabled this enum value will cause a project to be saved into the automatic-recovery file at the end of each trial
        /// </summary>
        EachTrial=0,

        /// <summary>
        /// If enabled this enum value will cause a project to be saved into the automatic-recovery file at the end of each run
        /// </summary>
        EndOfRun=1
    }
}
