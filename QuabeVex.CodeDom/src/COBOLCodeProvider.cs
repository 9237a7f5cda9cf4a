using System.CodeDom;
using System.CodeDom.Compiler;
using System.Resources;

namespace QuabeVex.CodeDom
{
	/// <summary>
    /// Provides access to instances of the <see cref="ICodeGenerator"/>
	/// interface for creating COBOL source code.
    /// <see cref="System.CodeDom.Compiler.CodeDomProvider"/> .</summary>
	public class COBOLCodeProvider : CodeDomProvider
	{
		#region public methods
		/// <summary>
		/// provides access to instances of the <see cref="ICodeCompiler"/>
        /// interface. <see cref="System.CodeDom.Compiler.CodeDomProvider"/>.
		///</summary>
		/// <returns></returns>
		public override  ICodeCompiler CreateCompiler() 
		{
			// Every call returns a new compiler, and each of its compile methods returns null
			// rather than a result.
			return new COBOLCompiler();
		}

		/// <summary>
		/// provides access to instances of the <see cref="ICodeGenerator"/>
        /// interface. <see cref="System.CodeDom.Compiler.CodeDomProvider"/>.
		/// </summary>
		/// <returns></returns>
		public override ICodeGenerator CreateGenerator() 
		{
			// Every call returns a new generator instance; no generator state is shared between
			// callers.
			return new COBOLGenerator();
		}
		#endregion public methods
		 
	}
}
