using System;

namespace QuabeVex.Interop.DB
{
	
	/// <summary>
	/// Class defining any COBOL Compilationn unit.
	/// This base object is used to represent the COBOL program
	/// which had the same interface as any program, but can contain
	/// the aggregate of many programs interfaces
	/// </summary>
	public class CompilationUnit
	{
		/// <summary>
		/// physical name of file on disk that is the source of compilation.
		/// </summary>
		protected string m_name ;

		/// <summary>
		/// Constructor initialises internal storage for name of the compilation unit
		/// </summary>
		/// <param name="name">
		/// sets the m_name string of the compilation unit
		/// </param>
		public CompilationUnit(string name)
		{
			// May be null; the aggregate program is built with no name.
			m_name = name;
		}
		/// <summary>
		/// Gets the name for this compilation unit
		/// </summary>
		public String Name
		{
			get
			{
				return m_name ;
			}
		}
	}
}
