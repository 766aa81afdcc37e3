using System;
using System.Reflection;
using System.Windows.Forms;
using Agilent.Infiniium.AppFW.Remote.Advanced;
using System.Net;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Agilent.Infiniium.AppFW.Remote
{
	internal class Win32Utils
	{
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		internal struct LOGFONT
		{
			public Int32 lfHeight;
			public Int32 lfWidth;
			public Int32 lfEscapement;
			public Int32 lfOrientation;
			public Int32 lfWeight;
			public byte lfItalic;
			public byte lfUnderline;
			public byte lfStrikeOut;
			public byte lfCharSet;
			public byte lfOutPrecision;
			public byte lfClipPrecision;
			public byte lfQuality;
			public byte lfPitchAndFamily;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] 
			public string lfFaceName;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		internal struct NONCLIENTMETRICS
		{
			public Int32 cbSize;	 
			public Int32 iBorderWidth; 
			public Int32 iScrollWidth; 
			public Int32 iScrollHeight;
			public Int32 iCaptionWidth; 
			public Int32 iCaptionHeight; 
			public LOGFONT lfCaptionFont; 
			public Int32 iSmCaptionWidth;
			public Int32 iSmCaptionHeight;
			public LOGFONT lfSmCaptionFont;
			public Int32 iMenuWidth;
			public Int32 iMenuHeight;
			public LOGFONT lfMenuFont; 
			public LOGFONT lfStatusFont; 
			public LOGFONT lfMessageFont; 
		}

		internal const Int32 SPI_GETNONCLIENTMETRICS = 41;

		[DllImportAttribute("user32.dll", EntryPoint = "SystemParametersInfo", CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern bool SystemParametersInfo(Int32 uiAction, Int32 uiParam, ref NONCLIENTMETRICS ncMetrics, Int32 fWinIni);
	}

	public sealed class RemoteAteUtilities
	{
		/// <summary>
		/// Returns a reference to an object implementing IRemoteAte on the
		/// specified IP address or Host Name. It is assumed the remote test engine
		/// is listening on port 9944.
		/// </summary>
		/// <param name="ipAddress">IP Address or host name.</param>
		/// <returns>Reference to an object implementing IRemoteAte.</returns>
		[Advanced.ActivatorMethod]
		public static IRemoteAte GetRemoteAte(string ipAddress)
		{
			return (IRemoteAte)
				Activator.GetObject(
				typeof(IRemoteAte),
				@"tcp://" + ipAddress + ":9944/ATERM");
		}

		/// <summary>
		/// Creates an AteEventSink instance on the specified IPAddress
		/// and attaches the event handlers to the specified Form. The
		/// event sink can be used to receive messages from the ISS application.
		/// EventSink's are a mechanism for remote notification service between 
		/// the remote scope and desktop.
		/// </summary>
		/// <param name="ateServer">Reference to an IRemoteAte instance.
		/// The reference can be obtained by calling RemoteAteUtilities.GetRemoteAte(ipAddress)
		/// </param>
		/// <param name="owner">The client window form. The windows message loop is used
		/// to process the remote events</param>
		/// <param name="ipAddress"></param>
		/// <param name="applicationDirectory">The application directory or startup path of 
		/// the client application.</param>
		/// <returns></returns>
		[Browsable(false)]
		public static AteEventSink CreateAteEventSink(IRemoteAte ateServer, Form owner, string ipAddress, string applicationDirectory)
		{
			return new AteEventSink(ateServer, owner, ipAddress, applicationDirectory);
		}
		/// <summary>
		/// Creates an AteEventSink instance on the specified IPAddress
		/// and attaches the event handlers to the specified Form. The
		/// event sink can be used to receive messages from the ISS application.
		/// </summary>
		/// <param name="ateServer">Reference to an IRemoteAte instance.
		/// The reference can be obtained by calling RemoteAteUtilities.GetRemoteAte(ipAddress)
		/// </param>
		/// <param name="owner">The client window form. The windows message loop is used
		/// to process the remote events</param>
		/// <param name="ipAddress">An IP address or host name from the remote computer</param>
		/// <returns></returns>
		[EventSinkFactoryMethodAttribute]
		public static AteEventSink CreateAteEventSink(IRemoteAte ateServer, Form owner, string ipAddress)
		{
			return new AteEventSink(ateServer, owner, ipAddress);
		}

		/// <summary>
		/// Public utility method to get client IP address.
		/// </summary>
		/// <returns>Client IP address as a string.</returns>
		[Browsable(false)]
		public static string GetIPAddress()
		{
			IPHostEntry host;
			// Get the IP.
			host = Dns.GetHostEntry(Dns.GetHostName());
			StringBuilder builder = new StringBuilder();
			builder.Append(Dns.GetHostName()+": ");
			IPAddress[] addList = host.AddressList;
			for (int i = 0; i < addList.Length; i++)
			{
				if (i > 0) builder.Append(";");
				builder.Append(addList[i]);
			}
			return builder.ToString();
		}

        /// <summary>
        /// Public utility method to covert ARSL parameter values to strongly-typed values 
        /// </summary>
        /// <param name="parameter">ARSL parameter value</param>
        /// <param name="parameterType">Data type to which to convert parameter</param>
        /// <returns></returns>
        [Browsable(false)]
		public static object ConvertParameter(object parameter, System.Type parameterType)
		{
			if (parameterType == typeof(string))
			{
				return parameter;
			}
			else if (parameterType.IsEnum)
			{
				return Enum.Parse(parameterType, parameter.ToString(), true);
			}
			else if (parameterType == typeof(int[]))
			{
				string[] parameterParts = parameter.ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
				int[] parameterValues = new int[parameterParts.Length];
				for (int j = 0; j < parameterParts.Length; j++)
				{
					parameterValues[j] = int.Parse(parameterParts[j]);
				}
				return parameterValues;
			}
			else
			{
				// The defined parameter type is not a string, enum, or int[]
				// We assume that it defines a public static Parse() method that takes a string as the argument
				// and that is is capable of constructing the parameter type from the string
				MethodInfo parserMethod = parameterType.UnderlyingSystemType.GetMethod("Parse", new System.Type[] { typeof(string) }); 
				if (parserMethod == null)
				{
					throw new ArgumentException("App-defined type: " +
						parameterType +
						" is missing the method: public static " +
						parameterType +
						" Parse(string)");
				}
				return parserMethod.Invoke(parameterType, new Object[] { parameter });
			}
		}

		private RemoteAteUtilities()
		{
		}

		/// <summary>
		/// Parses the property string provided, finds the associated property
		/// within the object and calls the property setter. 
		/// </summary>
		/// <param name="propertyActions">Semi-colon seperated list of "PropertyName = Value"
		/// assignment statements.</param>
		/// <param name="objectToModify">Object to modify.</param>
		[Browsable(false)]
		public static void ParseAndSetProperties(string propertyActions,
			object objectToModify)
		{
			string [] actions = propertyActions.Split(';');
			foreach (string action in actions)
			{
				if (string.IsNullOrEmpty(action.Trim()))
					continue;
				string[] propertyValue = action.Split(new char[] { '=' }, 2);
				if (propertyValue.Length < 2)
					throw new ArgumentException(action + " is not a \"PropertyName = Value\" assignment.");
				object[] args = new object[1];
				bool actionProcessed = false;
				foreach (PropertyInfo info in objectToModify.GetType().GetProperties())
				{
					// Found a property the user is trying to modify
					if (info.Name.ToLower().Equals(propertyValue[0].Trim().ToLower()))
					{
						/* Convert the value to the type of the property
						 * and call the property setter.
						 * If an ArgumentException is thrown here it should 
						 * propogate back to the caller of ARSL.
						 */
						args[0] = ConvertParameter(propertyValue[1].Trim(),
							info.PropertyType);
						info.SetValue(objectToModify,args[0],null);
						actionProcessed = true;
					}
				}
				//According to ARSL spec, if the property does not exist, 
				//throw an exception.
				if (!actionProcessed)
				{
					throw new ArgumentException(propertyValue[0] + 
						" is not a ResultSpecification property.");
				}
			}
		}


	} //end public sealed class RemoteAteUtilities
} //end namespace Agilent.Infiniium.AppFW.Remote
