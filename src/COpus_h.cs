/*
 * Runs an application-ID check against two sources, a native key object reached through
 * CSKeyLockNative and a CTiny wrapper built with m_IP. Open tries CTiny first and opens the native
 * key only when CTiny fails. Check and OpenAndRead then use the native key if it reports open, and
 * otherwise read CTiny's data. The constructor stores the address before calling _Init so that
 * CTiny is built with it.
 */
namespace P6LibDLL
{
	public partial class COpus : System.IDisposable
	{
		private string m_Label;
		private string m_Password;
		private sbyte m_appID;
		private string m_IP;
		private string m_Port;
		private unsafe CSKeyLock* skey;
		private CTiny tiny;
		private unsafe void _Init0()
		{
			m_Label = null;
			m_Password = null;
			skey = null;
			tiny = null;
		}
		private unsafe void UnmanagedResourcesClean()
		{
			try
			{
				if (skey != null)
				{
					CSKeyLockNative.Delete(skey, 1u);
				}
				skey = null;
			}
			catch
			{
			}
		}
		private void ManagedResourcesClean()
		{
		}
		/// <summary>
		/// Creates the hardware key object and the network key wrapper when they are not there yet.
		/// </summary>
		private unsafe void _Init()
		{
			if (skey == null)
			{
				skey = CSKeyLockNative.New();
			}
			if (tiny == null)
			{
				tiny = new CTiny(m_IP);
			}
		}
		public COpus(string ServerIP, string ServerPort)
		{
			_Init0();
			m_Port = ServerPort;
			m_IP = ServerIP;
			_Init();
		}
		public string ServerIP
		{
			get
			{
				return m_IP;
			}
			set
			{
				m_IP = value;
			}
		}
		public string ServerPort
		{
			get
			{
				return m_Port;
			}
			set
			{
				m_Port = value;
			}
		}
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool Open()
		{
			// _Init runs again so that a key object set to null by UnmanagedResourcesClean is
			// created anew before use.
			_Init();
			bool result = tiny.Open();
			// The native key is a fallback, and when CTiny opens, skey is not opened here.
			if (!result)
			{
				result = CSKeyLockNative.Open(skey);
			}
			return result;
		}
		public unsafe string OpenAndRead(int appID)
		{
			string result = "";
			Open();
			if (skey->IsOpen)
			{
				// The native check's result is not kept, so on this path the method returns an
				// empty string.
				CSKeyLockNative.Check(skey, (sbyte)appID);
			}
			else
			{
				result = tiny.ReadData(m_IP);
			}
			return result;
		}
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool Check(int appID)
		{
			bool result = Open();
			string data = "";
			if (skey->IsOpen)
			{
				result = CSKeyLockNative.Check(skey, (sbyte)appID);
			}
			else
			{
				data = tiny.ReadData(m_IP);
				// This is a substring match on the decimal ID. For example, appID 5 passes when
				// the data holds "15", and appID 10 also passes when the data holds "14".
				result = data.Contains(appID.ToString());
				if (appID == 10)
				{
					result = result || data.Contains("14");
				}
			}
			// With no server address, the keys are closed after each check; with one, they stay
			// open for the next call.
			if (string.IsNullOrEmpty(ServerIP))
			{
				Close();
			}
			return result;
		}
		public unsafe void Close()
		{
			if (skey->IsOpen)
			{
				CSKeyLockNative.Close(skey);
			}
			if (tiny.IsOpen)
			{
				tiny.Close();
			}
		}
		protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ManagedResourcesClean();
			}
			else
			{
				this.UnmanagedResourcesClean();
			}
		}
		public void Dispose()
		{
			this.Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		~COpus()
		{
			this.Dispose(false);
		}
	}
}
