namespace Agilent.Infiniium.AppFW.Remote.Advanced
{
    /// <summary>
    /// Namespace that contains interfaces for client and Infiniium app/ate communication.
    /// </summary>
    public class NamespaceDoc
    {
    }
}
