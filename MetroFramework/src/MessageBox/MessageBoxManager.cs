namespace MetroFramework.MessageBox
{
    using System;
	using System.Text;
	using System.Runtime.InteropServices;


	/// <summary>
	/// Gets the strings from the Windows native MessageBox buttons. Usefull when you need
	/// a MessageBox with translated buttons.
	/// </summary>
	public class MessageBoxManager
	{
		// Define constants
		private const uint OK_CAPTION			= 800;
		/// <summary>
		/// String resource IDs of the button captions in user32's string table, read through
		/// GetString.
		/// </summary>
		private const uint CANCEL_CAPTION		= 801;
		private const uint ABORT_CAPTION		= 802;
		private const uint RETRY_CAPTION		= 803;
		private const uint IGNORE_CAPTION		= 804;
		private const uint YES_CAPTION			= 805;
		private const uint NO_CAPTION			= 806;
		private const uint CLOSE_CAPTION		= 807;
		private const uint HELP_CAPTION			= 808;
		private const uint TRYAGAIN_CAPTION		= 809;
		private const uint CONTINUE_CAPTION		= 810;
		
		/// <summary>
		/// Loads a string resource from the library "user32.dll" 
		/// </summary>
		[DllImport("user32.dll", EntryPoint="LoadString", CharSet=CharSet.Auto)]
		private static extern int LoadString(IntPtr hInstance, uint uID, StringBuilder lpBuffer, int nBufferMax);

		[DllImport("kernel32")]
		private static extern IntPtr LoadLibrary(string lpFileName);
		
		/// <summary>
		/// The user32 module handle is shared by all caption getters and loaded only once it is
		/// first needed.
		/// </summary>
		private static IntPtr m_user32 = IntPtr.Zero;

		/// <summary>
		/// Pulls up a string from the native MessageBox 
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		private static string GetString(uint code)
		{
			// While the handle is zero, each call retries the load. Captions longer than the
			// 256-character buffer are cut off. A failed LoadString leaves the buffer empty, so an
			// empty string is returned.
			if (m_user32 == IntPtr.Zero)
			{
				// The full system path selects the system copy of User32.dll, so the captions come
				// from the installed Windows language.
				m_user32 = LoadLibrary(Environment.SystemDirectory +  @"\User32.dll");
			}
			
			// Initialize a stringBuilder
			StringBuilder Buffer = new StringBuilder(256);
			
			// Invoke method from user32.dll
			LoadString(m_user32, code, Buffer, Buffer.Capacity);

			// returns translated text
			return Buffer.ToString();
		}

		/// <summary>
		/// Gets OK from native MessageBox 
		/// </summary>
		public static string OK			{ get { return GetString(OK_CAPTION); } }

		/// <summary>
		/// Gets Cancel from native MessageBox 
		/// </summary>
		public static string Cancel		{ get { return GetString(CANCEL_CAPTION); } }

		/// <summary>
		/// Gets Abort from native MessageBox 
		/// </summary>
		public static string Abort		{ get { return GetString(ABORT_CAPTION); } }

		/// <summary>
		/// Gets Retry from native MessageBox 
		/// </summary>
		public static string Retry		{ get { return GetString(RETRY_CAPTION); } }

		/// <summary>
		/// Gets Ignore from native MessageBox 
		/// </summary>
		public static string Ignore		{ get { return GetString(IGNORE_CAPTION); } }

		/// <summary>
		/// Gets Yes from native MessageBox 
		/// </summary>
		public static string Yes		{ get { return GetString(YES_CAPTION); } }

		/// <summary>
		/// Gets No from native MessageBox 
		/// </summary>
		public static string No			{ get { return GetString(NO_CAPTION); } }
	}
}
