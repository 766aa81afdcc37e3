namespace Agilent.Infiniium.AppFW.Remote
{
    /// <summary>
    /// The Agilent.Infiniium.AppFW.Remote namespace contains the IRemoteAte interface that allows an automation script to control the Asyncronous Test Executive.
    /// </summary>
    /// <remarks>Use Microsoft .NET Framework assembly call, .NET remoting, or COM server mechanism to get a reference to the IRemoteAte object.</remarks>
    public class NamespaceDoc
    {
    }
}
