// Stand-in for the USB hardware key and its maker's native driver, which these machines lack.
// It behaves as a machine with no key attached: Open and Check answer false and IsOpen stays false.
namespace P6LibDLL
{
	public struct CSKeyLock
	{
		public bool IsOpen;
	}
	
	public static unsafe class CSKeyLockNative
	{
		public static CSKeyLock* New()
		{
			return (CSKeyLock*)System.Runtime.InteropServices.NativeMemory.AllocZeroed((nuint)sizeof(CSKeyLock));
		}
		public static bool Open(CSKeyLock* key)
		{
			key->IsOpen = false;
			return false;
		}
		public static bool Check(CSKeyLock* key, sbyte appID)
		{
			return false;
		}
		public static void Close(CSKeyLock* key)
		{
			key->IsOpen = false;
		}
		public static void Delete(CSKeyLock* key, uint flags)
		{
			System.Runtime.InteropServices.NativeMemory.Free(key);
		}
	}
}
