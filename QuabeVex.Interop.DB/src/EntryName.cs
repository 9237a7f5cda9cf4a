namespace QuabeVex.Interop.DB
{
	/// <summary>
	/// Summary description for EntryName.
	/// </summary>
	public class EntryName
	{
		/// <summary>
		/// Holds name of call to found in callables (e.g. DLL or Assembly)
		/// </summary>
		protected string m_name;

		/// <summary>
		/// constructor initialises call name from string argument
		/// </summary>
		/// <param name="name">
		/// Name of call
		/// </param>
		public EntryName(string name)
		{
			m_name = name;
		}
		/// <summary>
		/// Returns the name of the call
		/// </summary>
		public string Name
		{
			get
			{
				return m_name;
			}
		}
		/// <summary>
		/// The name must be equal
		/// </summary>
		/// <param name="entry">
		/// The entry to compare to this callable
		/// </param>
		/// <returns>
		/// boolean 
		/// </returns>
		public bool Equals(EntryName entry)
		{
			if (entry == null)
			{
				return false;
			}
			// Names compare with ordinal string equality, so the match is case-sensitive.
			if (Name == entry.Name)
			{
				return true;
			}
			return false;
		}



	}
}
