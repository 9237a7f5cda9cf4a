namespace QuabeVex.Interop.DB
{
	/// <summary>
	/// Provides display for check boxes in generator.
	/// </summary>
	public class ParameterNameAndTypeDisplay
	{
		private Parameter m_parameter ;

		/// <summary>
		/// Builds a wrapper around a parameter to provide a keyed display item.
		/// </summary>
		/// <param name="p">
		/// Parameter to wrap.
		/// </param>
		public ParameterNameAndTypeDisplay( Parameter p )
		{
			m_parameter = p ;
		}

		/// <summary>
		/// The parameter wrapped.
		/// </summary>
		public Parameter Parameter 
		{
			get 
			{
				return m_parameter ;
			}
		}

		/// <summary>
		/// Built in ToString.
		/// </summary>
		/// <returns>
		/// THe parameter as a string.
		/// </returns>
		public override string ToString()
		{
			// Example: "WS-NAME pic x(10)".
			return m_parameter.Name + " " + m_parameter.Usage ;
		}
	}
}
