using System;
using System.Collections;
using System.IO ;
using QuabeVex.Interop.Utility ;

namespace QuabeVex.Interop.DB
{
	/// <summary>
	/// DLL store containing call definitions.
	/// </summary>
	public class MFDll
	{
		/// <summary>
		///  name of DLL
		/// </summary>
		protected string m_name ;

		/// <summary>
		///  Names of DLLs within the artefact.
		/// </summary>
		protected ArrayList m_names ;

		/// <summary>
		///  stores call sigs within the artefact.
		/// </summary>
		protected Hashtable m_entryNames = null;


		/// <summary>
		/// Constructs a DLL, with the states name.
		/// </summary>
		/// <param name="name">
		/// The name of the DLL
		/// </param>
		public MFDll( string name )
		{
			m_name = name ;
		}


		/// <summary>
		/// Parse a dynamically linked library.
		/// </summary>
		/// <param name="pathname">
		/// The file system location of the dll.
		/// </param>
		public void Parse( string pathname )
		{
			CDllScanner scanner = new CDllScanner() ;
			ArrayList entryNames = scanner.ScanDll( pathname ) ;
			// The list is created even when the scan returns nothing, so NumberOfDlls reads zero
			// instead of failing.
			if ( null == m_names )
			{
				m_names = new ArrayList() ;
			}

			if ( entryNames.Count == 0 )
			{
				// A library with no exports is not recorded in the name list.
				return ;
			}

			IEnumerator iter = entryNames.GetEnumerator() ;
			if ( null != iter )
			{
				iter.Reset() ;
				while( iter.MoveNext() )
				{
					string string_item = (string)iter.Current ;
					this.AddEntry( string_item ) ;
				}

				// Only the file name without extension is recorded; the same library parsed twice
				// appears twice.
				m_names.Add( System.IO.Path.GetFileNameWithoutExtension( pathname ) ) ;
			}
		}

		/// <summary>
		/// Gets the name of the DLL
		/// </summary>
		public String DllName
		{
			get
			{
				// Strips any directory part from the name given to the constructor.
				return System.IO.Path.GetFileName( m_name ) ;
			}
		}

		/// <summary>
		/// Returns the dlls parsed
		/// </summary>
		/// <returns>
		/// Enumerator of dll names
		/// </returns>
		public IEnumerator AllDllNames()
		{
			if ( m_names == null )
			{
				m_names = new ArrayList() ;
			}
			return m_names.GetEnumerator() ;
		}

		/// <summary>
		/// Retrieve the number of tracked DLLs.
		/// </summary>
		public int NumberOfDlls
		{
			get 
			{
				if ( null != m_names )
				{
					return m_names.Count ;
				}
				return 0 ;
			}
		}

		/// <summary>
		/// Adds an entry point to supported calls
		/// </summary>
		/// <param name="name">
		/// An entry points name ( e.g. null terminated ASCII)
		/// </param>
		private void AddEntry( String name )
		{
			if ( m_entryNames == null )
			{
				m_entryNames = new Hashtable() ;
			}
			if ( !m_entryNames.ContainsKey( name ) )
			{
				// Only the keys matter; exports are kept once, with case-sensitive keys.
				m_entryNames.Add( name, null ) ;
			}
		}

		/// <summary>
		/// Checks if a call is supported in the DLL
		/// </summary>
		/// <param name="name">
		/// The name of the call
		/// </param>
		/// <returns>
		/// boolean true if found
		/// </returns>
		public	bool Contains(string name)
		{
			if ( m_entryNames != null && m_entryNames.ContainsKey( name ) )
			{
				return true ;
			}
			return false ;

		}
		/// <summary>
		/// Retrieve the entry names stored in this DLL.
		/// </summary>
		/// <returns>
		/// Enumeration of entry name strings.
		/// </returns>
		public IEnumerator GetEntries()
		{
			if ( null == m_entryNames )
			{
				// Null before any export is added; callers must check.
				return null ;
			}
			return m_entryNames.Keys.GetEnumerator() ;
		}
	}
}
