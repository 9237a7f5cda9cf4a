using System.Collections;

namespace QuabeVex.Interop.DB
{
	/// <summary>
	/// Summary description for EntryPoint.
	/// </summary>
	public class EntryPoint : CallSignature
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public EntryPoint(string name, CobolProgram owner, ArrayList parameters, Parameter returnVal)
			: base( name, owner, parameters, returnVal )
		{
		}
	}
}
