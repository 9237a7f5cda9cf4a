namespace QuabeVex.Interop.DB
{
	/// <summary>
	/// Class representing a Managed Cobol application.
	/// </summary>
	/// <remarks>
	/// All items in the application can be analysed, sorted and 
	/// causes the generation of appropriae code.
	/// </remarks>
	public class MFApplication
	{
		/// <summary>
		/// This contains the exposed UnmanagedExports.
		/// </summary>
		protected MFDll m_unmanaged = null ;
		/// <summary>
		/// This contains the managed exposed items.
		/// </summary>
		protected MFAssembly m_assembly = null ;

		/// <summary>
		/// Constructor for app.
		/// </summary>
		public MFApplication()
		{
		}

		/// <summary>
		/// Constructor for app
		/// </summary>
		/// <param name="dll">
		/// The Unmanaged calls in the app.
		/// </param>
		/// <param name="assembly">
		/// The Managed calls in the app.
		/// </param>
		public MFApplication( MFDll dll, MFAssembly assembly )
		{
			// Either argument may be null; nothing here checks them.
			m_unmanaged = dll ;
			m_assembly = assembly ;
		}

		/// <summary>
		/// Gets / Sets the assembly.
		/// </summary>
		public MFAssembly Assembly
		{
			get 
			{
				return m_assembly ;
			}
			set 
			{
				m_assembly = value;
			}
		}

		/// <summary>
		/// Gets / Sets the DLL.
		/// </summary>
		public MFDll DLL
		{
			get 
			{
				return m_unmanaged ;
			}
			set 
			{
				m_unmanaged = value;
			}
		}
	}
}
