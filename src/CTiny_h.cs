namespace P6LibDLL
{
	public partial class CTiny : System.IDisposable
	{
		private object oTiny;
		private System.Type TTiny;
		public short errCode;
		public string ServerIP;
		public bool IsOpen;
		/// <summary>
		/// The control, created once. Null when its type is not registered.
		/// </summary>
		private object Tiny
		{
			get
			{
				if (oTiny == null && TTiny != null)
				{
					oTiny = System.Activator.CreateInstance(TTiny);
				}
				return oTiny;
			}
		}
		/// <summary>
		/// Sets a member by name through late binding. The IgnoreCase flag means the case of Name
		/// need not match the COM member's.
		/// </summary>
		private void SetProperty(string Name, object value)
		{
			object[] param = null;
			if (Tiny == null)
			{
				return ;
			}
			param = new object[1];
			param[0] = value;
			TTiny.InvokeMember(Name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.IgnoreCase, null, Tiny, param);
		}
		/// <summary>
		/// Returns null when no control instance exists, so callers cannot tell that case apart
		/// from a property whose value is null.
		/// </summary>
		private object GetProperty(string Name)
		{
			object result = default(object);
			if (Tiny == null)
			{
				result = null;
			}
			else
			{
				result = TTiny.InvokeMember(Name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.IgnoreCase, null, Tiny, null);
			}
			return result;
		}
		/// <summary>
		/// This overload calls _Init first and then sets ServerIP. The parameterless one sets it to
		/// empty first. In both, the field holds its final value once construction ends.
		/// </summary>
		public CTiny(string serverIP)
		{
			_Init();
			ServerIP = serverIP;
		}
		public CTiny()
		: base()
		{
			ServerIP = "";
			_Init();
		}
		/// <summary>
		/// GetTypeFromProgID returns null when the ProgID is not registered, so TTiny may be null
		/// after this call.
		/// </summary>
		public void _Init()
		{
			IsOpen = false;
			try
			{
				TTiny = System.Type.GetTypeFromProgID("TINY.TinyCtrl.1");
			}
			finally
			{
			}
		}
		/// <summary>
		/// Connects to the key server at ServerIP, or opens a key on this machine when ServerIP is
		/// empty, then reads the key's data. errCode is -1 when there is no control.
		/// </summary>
		public bool Open()
		{
			if (Tiny == null)
			{
				errCode = -1;
			}
			else
			{
				if (string.IsNullOrEmpty(ServerIP))
				{
					SetProperty("Initialize", true);
				}
				else
				{
					SetProperty("ServerIP", ServerIP);
					SetProperty("NetWorkINIT", true);
				}
				SetProperty("ShowTinyInfo", true);
				errCode = System.Convert.ToInt16(GetProperty("TinyErrCode"));
			}
			IsOpen = errCode == 0;
			return IsOpen;
		}
		/// <summary>
		/// Opens the key at serverIP when it is not open yet and returns its data, or "" when there
		/// is none.
		/// </summary>
		public string ReadData(string serverIP)
		{
			ServerIP = serverIP;
			if (!IsOpen)
			{
				Open();
			}
			object data = GetProperty("DataPartition");
			if (data == null)
			{
				return "";
			}
			return data.ToString();
		}
		/// <summary>
		/// Reads using the server address given at construction.
		/// </summary>
		public string ReadData()
		{
			string result = ReadData(ServerIP);
			return result;
		}
		/// <summary>
		/// Only clears the flag. No call is made on the COM object.
		/// </summary>
		public void Close()
		{
			IsOpen = false;
		}
		private void ManagedResourcesClean()
		{
		}
		private void UnmanagedResourcesClean()
		{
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
	}
}
