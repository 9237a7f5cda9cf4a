using System.Collections;
using QuabeVex.Interop.Utility ;

namespace QuabeVex.Interop.DB
{
	/// <summary>
	/// Cobol call statement OO.
	/// </summary>
	public class CobolCall : CallSignature
	{
		/// <summary>
		/// Determines if the call is to another DLL.
		/// </summary>
		protected bool m_bIsInDll = false ;


		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">
		/// Name of method called.
		/// </param>
		/// <param name="owner">
		/// Cobol program containing this call.
		/// </param>
		/// <param name="parameters">
		/// An arraylist of parameter definitions.
		/// </param>
		/// <param name="retval">
		/// A parameter defining the return value.
		/// </param>
		public CobolCall(string name, CobolProgram owner, ArrayList parameters, Parameter retval)
			: base (name, owner, parameters, retval )
		{
		}


		/// <summary>
		/// Determines whether the call target is in a DLL.
		/// </summary>
		public bool IsInDll
		{
			get 
			{
				return m_bIsInDll ;
			}
			set 
			{
				// MatchCalls sets this when the call name is found among the library's exports.
				m_bIsInDll = value;
			}
		}
	}
}
