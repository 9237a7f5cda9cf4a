using System;

namespace QuabeVex.Interop.DB
{
	/// <summary>
	/// Class for generating display of parent program and signature name for copy tool.
	/// </summary>
	public class SignatureParentAndNameDisplay
	{
		private CallSignature m_sig ;

		/// <summary>
		/// Build a signature parent and name display class.
		/// </summary>
		/// <param name="sig">
		/// The target method signature.
		/// </param>
		public SignatureParentAndNameDisplay(CallSignature sig)
		{
			m_sig = sig ;
		}

		/// <summary>
		/// Returns string version.
		/// </summary>
		/// <returns>
		/// String representation.
		/// </returns>
		public override string ToString() 
		{
			// Throws when the signature has no parent program.
			return m_sig.Parent.Name + "." + m_sig.Name ;
		}

		/// <summary>
		/// Retrieve the call signature.
		/// </summary>
		public CallSignature Signature 
		{
			get 
			{
				return m_sig ;
			}
		}
	}
}
