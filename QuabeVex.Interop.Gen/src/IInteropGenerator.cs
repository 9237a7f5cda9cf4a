using System.IO;
using QuabeVex.Interop.DB;

namespace QuabeVex.Interop.Gen
{
	/// <summary>
	/// A simple interface for the IL Generator execution routines. The interface doesn't really
	/// specify a construction depedendent upon a language class which was the original intent.
	/// </summary>
	public interface IInteropGenerator
	{
		/// <summary>
		/// Declares the managed code target for the generation run
		/// </summary>
		/// <param name="assembly">The target assembly representation</param>
		void SetAssembly(MFAssembly assembly);
		/// <summary>
		/// Declare the generator unmanaged CCI target
		/// </summary>
		/// <param name="dll">The target cci object</param>
		void SetDll(MFDll dll);
		/// <summary>
		/// Generator should fill out the IL before calling this method
		/// </summary>
		/// <param name="dnOutbound">Stream that receives output managed code calling unmanaged code</param>
		/// <param name="dnInbound">Stream that receives output unmanaged code calling managed code</param>
		/// <param name="umOutbound">Stream that receives output unmanaged code calling unmanaged code</param>
		/// <param name="umInbound">Stream that receives output managed code calling managed code</param>
		/// <param name="dnTrigger">Stream that receives the trigger program source to execute the main program if one is defined in the assembly</param>
		void SetOutputStreams(StreamWriter dnOutbound, StreamWriter dnInbound, StreamWriter umOutbound, StreamWriter umInbound, StreamWriter dnTrigger);
		/// <summary>
		/// The run method that generates code. Should be done in a single pass if
		/// possible.
		/// </summary>
		void Generate();
	}
}
