using System.Collections;
using QuabeVex.Interop.Utility;

namespace QuabeVex.Interop.DB
{
	/// <summary>
	/// Abstraction of Cobol Method invoke statement.
	/// </summary>
	public class CobolInvoke : CallSignature
	{
		/// <summary>
		/// Whether this is a static invoke.
		/// </summary>
		private bool m_isStatic = false ;

		/// <summary>
		/// The target object reference.
		/// </summary>
		private string m_target ;

		/// <summary>
		/// The target classname.
		/// </summary>
		private string m_classConnector ;

		/// <summary>
		/// Constructor for a static method.
		/// </summary>
		/// <param name="name">
		/// The method name being invoked.
		/// </param>
		/// <param name="owner">
		/// The COBOL program containing this invoked statement.
		/// </param>
		/// <param name="target">
		/// The target object reference or in theis case 'e.g class' name/classconnector
		/// </param>
		/// <param name="classConnector">
		/// The classconnector.
		/// </param>
		/// <param name="parameters">
		/// A list of parameter defined in this invoked statement.
		/// </param>
		/// <param name="retval">
		/// The parameter defined in the returning clause of the statement.
		/// </param>
		public CobolInvoke(string name, CobolProgram owner, string target, string classConnector, ArrayList parameters, Parameter retval )
			: this ( name, owner, target, parameters, retval )
		{
			// The static constructor reuses the instance one, so Target is also set for static
			// invokes.
			m_isStatic = true ;
			m_classConnector = classConnector ;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="name">
		/// The method name being invoked.
		/// </param>
		/// <param name="owner">
		/// The COBOL program containing this invoked statement.
		/// </param>
		/// <param name="target">
		/// The target object reference or in theis case 'e.g class' name/classconnector
		/// </param>
		/// <param name="parameters">
		/// A list of parameter defined in this invoked statement.
		/// </param>
		/// <param name="retval">
		/// The parameter defined in the returning clause of the statement.
		/// </param>
		public CobolInvoke(string name, CobolProgram owner, string target, ArrayList parameters, Parameter retval )
			: base ( name, owner, parameters, retval )
		{
			// For a static invoke the class connector is set afterwards by the calling
			// constructor; for an instance invoke it stays null.
			m_target = target ;
		}

		/// <summary>
		/// Return whether the invoke is for a static method.
		/// </summary>
		public bool IsStatic
		{
			get 
			{
				return m_isStatic ;
			}
		}
		/// <summary>
		/// Returns the target object in the invoke.
		/// </summary>
		public string Target
		{
			get 
			{
				return m_target ;
			}
		}
		/// <summary>
		/// Returns the name of the class containing the static invoke.
		/// </summary>
		public string ClassConnector
		{
			get 
			{
				return m_classConnector ;
			}
		}


	}
}
