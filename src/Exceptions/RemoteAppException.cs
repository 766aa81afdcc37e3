using System;
using System.Runtime.Serialization;

namespace Agilent.Infiniium.AppFW.Remote.Exceptions
{
	// This is here to make Sandcastle happy. Since this project doesn't have an 
	// actual namespace until the config editor is removed.
	/// <summary>
	/// Infiniium Application Remote Interface Exceptions
	/// </summary>
	/// <remarks>Infiniium Application Remote Interface exceptions provide information about the errors experienced when 
	/// using the Infiniium Application Remote Interface</remarks>
	public class NamespaceDoc
	{
	}
	// RemoteException is the base class for all RemoteApplication exceptions.
	/// <summary>
	/// Remote Exception base class.
	/// </summary>
	/// <remarks>The Remote Exception base class contains a property that reports the SCPI error message. Errors are reported as ASCII 
	/// strings such as "-221, Settings conflict"</remarks>
	[Serializable]
	public class RemoteException : Exception
	{
		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		public RemoteException()
		{
		}
		
		/// <summary>
		/// Infiniium Application Remote Interface Copy Constructor.
		/// </summary>
		/// <param name="si"></param>
		/// <param name="context"></param>
		protected RemoteException(SerializationInfo si, StreamingContext context) :
			base(si, context)
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Message Constructor.
		/// </summary>
		/// <param name="message">The message associated with the remote exception.</param>
		public RemoteException(string message) :
			base(message)
		{
		}
		/// <summary>
		/// Infiniium Application Remote Interface Message and inner exception Constructor.
		/// </summary>
		/// <param name="message">The message associated with the remote exception.</param>
		/// <param name="innerException">The remote exceptions inner exception.</param>
		public RemoteException(string message, Exception innerException) :
			base(message,innerException)
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Member Error code attribute.
		/// </summary>
		/// <value>A number associated with this exception.</value>
		protected virtual int MyErrorCode
		{
			get
			{
				return 0;
			}
		}
	
		/// <summary>
		/// Infiniium Application Remote Interface SCPI Error Message attribute
		/// </summary>
		/// <value>Type string</value>
		public string ScpiErrorMessage
		{
			get
			{
				return MyErrorCode +", "+ Message;
			}
		}

	} //end public class RemoteException

	// Derived Remote Application exception class.
	/// <summary>
	/// Infiniium Application Remote Interface Invalid Configuration Exception.
	/// </summary>
	/// <remarks>The invalid configuration exception is thrown when an operation fails because the remote
	/// configuration is in an invalid state. For example, this exception is thrown: If either RunTest() or 
	/// RunMultipleTest() is called without loading a project. If the project loaded does not have any checks defined.</remarks>
	[Serializable]
	public class InvalidConfigurationException : RemoteException
	{
		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		public InvalidConfigurationException()
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Copy Constructor.
		/// </summary>
		/// <param name="si"></param>
		/// <param name="context"></param>
		protected InvalidConfigurationException(SerializationInfo si, StreamingContext context) :
			base(si, context)
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		/// <param name="message">The message associated with the application exception.</param>
		public InvalidConfigurationException(string message) :
			base(message)
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		/// <param name="message">The message associated with the application exception.</param>
		/// <param name="innerException">The applications inner exception.</param>
		public InvalidConfigurationException(string message, Exception innerException) :
			base(message, innerException)
		{
		}
		/// <summary>
		/// Infiniium Application Remote Interface Member Error code attribute.
		/// </summary>
		/// <value>A number assicociated with this exception.</value>
		protected override int MyErrorCode
		{
			get
			{
				return 10;
			}
		}
	} //end public class InvalidConfigurationException

	/// <summary>
	/// Infiniium Application Remote Interface Invalid Test Plan Action Exception.
	/// </summary>
	/// <remarks>The Invalid Test Plan Action Exception is thrown when the specified Test Plan Action field is invalid.</remarks>
	[Serializable]
	public class InvalidTestPlanActionException : RemoteException
	{
		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		public InvalidTestPlanActionException()
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Copy Constructor.
		/// </summary>
		/// <param name="si"></param>
		/// <param name="context"></param>
		protected InvalidTestPlanActionException(SerializationInfo si, StreamingContext context) :
			base(si, context)
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		/// <param name="message">The message associated with the application exception.</param>
		public InvalidTestPlanActionException(string message) :
			base(message)
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		/// <param name="message">The message associated with the application exception.</param>
		/// <param name="innerException">The applications inner exception.</param>
		public InvalidTestPlanActionException(string message, Exception innerException) :
			base(message, innerException)
		{
		}
		/// <summary>
		/// Infiniium Application Remote Interface Member Error code attribute.
		/// </summary>
		/// <value>A number assicociated with this exception.</value>
		protected override int MyErrorCode
		{
			get
			{
				return 10;
			}
		}
	} //end public class InvalidTestPlanActionException

	/// <summary>
	/// Infiniium Application Remote Interface Test Not Available Exception.
	/// </summary>
	/// <remarks>The Test Not Available Exception is thrown when a test is requested that is not currently accessible from the limited 
	/// test list. Generally this exception is caused by issuing an ARSL CHE or RTE command to run a test that is not in the currently 
	/// executing limited test selection project</remarks>
	[Serializable]
	public class TestNotAvailableException : RemoteException
	{
		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		public TestNotAvailableException()
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Copy Constructor.
		/// </summary>
		/// <param name="si"></param>
		/// <param name="context"></param>
		protected TestNotAvailableException(SerializationInfo si, StreamingContext context) :
			base(si, context)
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		/// <param name="message">The message associated with the application exception.</param>
		public TestNotAvailableException(string message) :
			base(message)
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		/// <param name="message">The message associated with the application exception.</param>
		/// <param name="innerException">The applications inner exception.</param>
		public TestNotAvailableException(string message, Exception innerException) :
			base(message, innerException)
		{
		}
		/// <summary>
		/// Infiniium Application Remote Interface Member Error code attribute.
		/// </summary>
		/// <value>A number assicociated with this exception.</value>
		protected override int MyErrorCode
		{
			get
			{
				return 12;
			}
		}
	} //end public class TestNotAvailableException

	/// <summary>
	/// Infiniium Application Remote Interface Test Cancelled Exception. 
	/// </summary>
	/// <remarks>The Test Cancelled Exception is thrown when a test that is cancelled doesn't complete.</remarks>
	[Serializable]
	public class TestCancelledException : RemoteException
	{
		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		public TestCancelledException()
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Copy Constructor.
		/// </summary>
		/// <param name="si"></param>
		/// <param name="context"></param>
		protected TestCancelledException(SerializationInfo si, StreamingContext context) :
			base(si, context)
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		/// <param name="message">The message associated with the test cancelled exception.</param>
		public TestCancelledException(string message) :
			base(message)
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		/// <param name="message">The message associated with the test cancelled exception.</param>
		/// <param name="innerException">The test cancelled exceptions inner exception.</param>
		public TestCancelledException(string message, Exception innerException) :
			base(message, innerException)
		{
		}
		/// <summary>
		/// Infiniium Application Remote Interface Member Error code attribute.
		/// </summary>
		/// <value>A number assicociated with this exception.</value>
		protected override int MyErrorCode
		{
			get
			{
				return 12;
			}
		}
	} //end public class TestCancelledException

	/// <summary>
	/// /// Infiniium Application Remote Interface Scope Communication Path Exception.
	/// </summary>
	/// <remarks>The Sccope Communications Path Exception is a general exception that indicates something is
	/// wrong with the communication path between the host computer and the scope. The most likely cause of this
	/// exception is a cable related problem.</remarks>
	[Serializable]
	public class ScopeCommunicationPathException : RemoteException
	{
		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		public ScopeCommunicationPathException()
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Copy Constructor.
		/// </summary>
		/// <param name="si"></param>
		/// <param name="context"></param>
		protected ScopeCommunicationPathException(SerializationInfo si, StreamingContext context) :
			base(si, context)
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		/// <param name="message">The message associated with the test cancelled exception.</param>
		public ScopeCommunicationPathException(string message) :
			base(message)
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		/// <param name="message">The message associated with the test cancelled exception.</param>
		/// <param name="innerException">The test cancelled exceptions inner exception.</param>
		public ScopeCommunicationPathException(string message, Exception innerException) :
			base(message, innerException)
		{
		}
	} //end public class ScopeCommunicationPathException

	/// <summary>
	/// Infiniium Application Remote Interface Invalid Signal Exception.
	/// </summary>
	/// <remarks>The Invalid Signal Exception indicates that the ARSL SIG command is being used to set or activate the signal on an 
	/// analysis channel that is currently shown in the project. Signals for analysis channels that are showing in the project are under 
	/// automatic control by the test.</remarks>
	[Serializable]
	public class InvalidSignalException : RemoteException
	{
		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		public InvalidSignalException()
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Copy Constructor.
		/// </summary>
		/// <param name="si"></param>
		/// <param name="context"></param>
		protected InvalidSignalException(SerializationInfo si, StreamingContext context) :
			base(si, context)
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		/// <param name="message">The message associated with the invalid signal exception.</param>
		public InvalidSignalException(string message) :
			base(message)
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		/// <param name="message">The message associated with the test cancelled exception.</param>
		/// <param name="innerException">The test cancelled exceptions inner exception.</param>
		public InvalidSignalException(string message, Exception innerException) :
			base(message, innerException)
		{
		}
	} //end public class InvalidSignalException

	/// <summary>
	/// Infiniium Application Remote Interface Invalid Configuration Action Exception.
	/// </summary>
	/// <remarks>Invalid Configuration Action Exception indicates that the ARSL CON command is being used to modify
	/// a limited test. ARSL CON is not allowed to modify limited tests.</remarks>
	[Serializable]
	public class InvalidConfigActionException : RemoteException
	{
		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		public InvalidConfigActionException()
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Copy Constructor.
		/// </summary>
		/// <param name="si"></param>
		/// <param name="context"></param>
		protected InvalidConfigActionException(SerializationInfo si, StreamingContext context) :
			base(si, context)
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		/// <param name="message">The message associated with the invalid signal exception.</param>
		public InvalidConfigActionException(string message) :
			base(message)
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		/// <param name="message">The message associated with the test cancelled exception.</param>
		/// <param name="innerException">The test cancelled exceptions inner exception.</param>
		public InvalidConfigActionException(string message, Exception innerException) :
			base(message, innerException)
		{
		}
	} //end public class InvalidConfigActionException	

	[Serializable]
	public class UserMessageResponseErrorException : RemoteException
	{
		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		public UserMessageResponseErrorException()
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Copy Constructor.
		/// </summary>
		/// <param name="si"></param>
		/// <param name="context"></param>
		protected UserMessageResponseErrorException(SerializationInfo si, StreamingContext context) :
			base(si, context)
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		/// <param name="message">The message associated with the invalid signal exception.</param>
		public UserMessageResponseErrorException(string message) :
			base(message)
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		/// <param name="message">The message associated with the test cancelled exception.</param>
		/// <param name="innerException">The test cancelled exceptions inner exception.</param>
		public UserMessageResponseErrorException(string message, Exception innerException) :
			base(message, innerException)
		{
		}
	} //end public class UserMessageResponseErrorException	

	[Serializable]
	public class ClientCallbackErrorException : RemoteException
	{
		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		public ClientCallbackErrorException()
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Copy Constructor.
		/// </summary>
		/// <param name="si"></param>
		/// <param name="context"></param>
		protected ClientCallbackErrorException(SerializationInfo si, StreamingContext context) :
			base(si, context)
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		/// <param name="message">The message associated with the invalid signal exception.</param>
		public ClientCallbackErrorException(string message) :
			base(message)
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		/// <param name="message">The message associated with the test cancelled exception.</param>
		/// <param name="innerException">The test cancelled exceptions inner exception.</param>
		public ClientCallbackErrorException(string message, Exception innerException) :
			base(message, innerException)
		{
		}
	} //end public class  ClientCallbackErrorException	

	[Serializable]
	public class TestEngineNotFoundException : RemoteException
	{
		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		public TestEngineNotFoundException()
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Copy Constructor.
		/// </summary>
		/// <param name="si"></param>
		/// <param name="context"></param>
		protected TestEngineNotFoundException(SerializationInfo si, StreamingContext context) :
			base(si, context)
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		/// <param name="message">The message associated with the invalid signal exception.</param>
		public TestEngineNotFoundException(string message) :
			base(message)
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		/// <param name="message">The message associated with the test cancelled exception.</param>
		/// <param name="innerException">The test cancelled exceptions inner exception.</param>
		public TestEngineNotFoundException(string message, Exception innerException) :
			base(message, innerException)
		{
		}
	} //end public class  TestEngineNotFoundException	

	[Serializable]
	public class ArslCommandException : RemoteException
	{
		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		public ArslCommandException()
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Copy Constructor.
		/// </summary>
		/// <param name="si"></param>
		/// <param name="context"></param>
		protected ArslCommandException(SerializationInfo si, StreamingContext context) :
			base(si, context)
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		/// <param name="message">The message associated with the invalid signal exception.</param>
		public ArslCommandException(string message) :
			base(message)
		{
		}

		/// <summary>
		/// Infiniium Application Remote Interface Default Constructor.
		/// </summary>
		/// <param name="message">The message associated with the test cancelled exception.</param>
		/// <param name="innerException">The test cancelled exceptions inner exception.</param>
		public ArslCommandException(string message, Exception innerException) :
			base(message, innerException)
		{
		}
	} //end public class ArslCommandException
} //end namespace Agilent.Infiniium.AppFW.Remote.Exceptions
