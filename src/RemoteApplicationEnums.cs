namespace Agilent.Infiniium.AppFW.Remote
{
	/// <summary>
	/// Additional values that can indicate the results of a message box response.
	/// </summary>
	public enum DialogResultValue
	{
		None,
		OK,
		Cancel,
		Abort,
		Retry,
		Ignore,
		Yes,
		No,
		Timeout
	} 

	public enum RemoteScopeMode
	{
		/// <summary>
		/// The behavior of this mode varies depending on the application. 
		/// See the online help for this information.
		/// </summary>
		SELECT,				


		//The following RemoteScopeMode enum types are no longer used.

		/// <summary>
		/// The behavior of this mode varies depending on the application. 
		/// See the online help for this information.
		/// </summary>
		MANUAL,				

		/// <summary>
		/// The behavior of this mode varies depending on the application. 
		/// See the online help for this information.
		/// </summary>
		LIMIT_SELECT,		

		/// <summary>
		/// The behavior of this mode varies depending on the application. 
		/// See the online help for this information.
		/// </summary>
		LIMIT_MANUAL,		

		/// <summary>
		/// The behavior of this mode varies depending on the application. 
		/// See the online help for this information.
		/// </summary>
		LIMIT_OPTION,		

		/// <summary>
		/// The behavior of this mode varies depending on the application. 
		/// See the online help for this information.
		/// </summary>
		MASK_SELECT,		

		/// <summary>
		/// The behavior of this mode varies depending on the application. 
		/// See the online help for this information.
		/// </summary>
		MASK_MANUAL,		

		/// <summary>
		/// The behavior of this mode varies depending on the application. 
		/// See the online help for this information.
		/// </summary>
		MASK_OPTION,		

		/// <summary>
		/// The behavior of this mode varies depending on the application. 
		/// See the online help for this information.
		/// </summary>
		MASK_TEST,			

		/// <summary>
		/// The behavior of this mode varies depending on the application. 
		/// See the online help for this information.
		/// </summary>
		OPTION,				

		/// <summary>
		/// The behavior of this mode varies depending on the application. 
		/// See the online help for this information.
		/// </summary>
		TEST_LIMIT,			

		/// <summary>
		/// The behavior of this mode varies depending on the application. 
		/// See the online help for this information.
		/// </summary>
		TEST_MASK,			

		/// <summary>
		/// The behavior of this mode varies depending on the application. 
		/// See the online help for this information.
		/// </summary>
		TEST_LIMIT_MASK,	

		/// <summary>
		/// The behavior of this mode varies depending on the application. 
		/// See the online help for this information.
		/// </summary>
		TRIGGER,		

		/// <summary>
		/// The behavior of this mode varies depending on the application. 
		/// See the online help for this information.
		/// </summary>
		TRIGGER_SELECT,		
		/// <summary>
		/// The behavior of this mode varies depending on the application. 
		/// See the online help for this information.
		/// </summary>
		OPTIONS	
	}

	/// <summary>
	/// Values for defining Infiniium Application Remote Interface RemoveOptions Auto Recovery Save
	/// </summary>
	/// <remarks>This flag specifies the Infiniium Application Remote Interface RemoveOptions Auto Recovery Save values</remarks>
	public enum AutoRecoveryType
	{
		/// <summary>
		/// Flag constant of the AutoRecoverySave type DISABLE.
		/// </summary>
		DISABLE,		
		/// <summary>
		/// Flag constant of the AutoRecoverySave type LOCAL.
		/// </summary>
		LOCAL,			
		/// <summary>
		/// Flag constant of the AutoRecoverySave type TESTOF.
		/// </summary>
		TESTOF,
	}
} //end namespace Agilent.Infiniium.AppFW.Remote
