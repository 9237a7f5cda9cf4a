using System;
using System.Text;
using System.Collections;
using QuabeVex.Interop.DB;
using QuabeVex.Interop.Utility;
using System.Resources;

namespace QuabeVex.Interop.Gen 
{
	/// <summary>
	/// Used by both the inbound and outbound unmanaged generator for certain common parameter generation routines.
	/// </summary>
	public class UMCobolGenerator : IClashChecker
	{
		/// <summary>
		/// Entry Point Macros for the Structure of a Standard Entry
		/// </summary>
		protected const string COBOL_ENTRY = 
			@"       %ENTRY-HEADER%  
       .
           %CALL%
           EXIT PROGRAM.
";
		/// <summary>
		/// Default Constructor
		/// </summary>
		public UMCobolGenerator()
		{
		}

		/// <summary>
		/// Generate a linkage section out of the supplied CCI group and returns the results.
		/// </summary>
		/// <param name="prog"> The CCI Group whose linkage area should be extracted</param>
		/// <returns> The contents of the Linkage Section </returns>
		protected string GenerateLinkage(MFAssembly prog) 
		{
			// Run over all the linkage items in the program and generate the 
			// for program interop generation.
			StringBuilder sb = new StringBuilder();
			ResetLinkageIterator();
			while (NextLinkage())
			{ 
				sb.Append(GenerateDataItem(CurrentLinkageItem()));
			}
			return sb.ToString();
		}

		/// <summary>
		/// Retrieve the name for a linkage and place and declare it into the linkage area
		/// if one is not already recorded.
		/// </summary>
		/// <param name="p">A parameter defining a method name</param>
		/// <returns>The escaped name of the variable field</returns>
		protected string GetLinkageName(Parameter p) 
		{
			// Linkage items are keyed by name, so two parameters with the same name share one data
			// item and must be equivalent; a mismatch throws instead of emitting two declarations.
			if (!m_linkageItems.Contains(p.Name)) 
			{
				m_linkageItems.Add(p.Name, p);
			} 
			else 
			{
				Parameter existing = (Parameter) m_linkageItems[p.Name];
				if (!existing.Equivalent(p))
				{
					Status s = new Status(INTEROP_ERROR_CODE.IDB_PARAM_MISMATCH, p.Name);
					s.Throw();
				}
			}
			return p.Name;
		}

		/// <summary>
		/// A dedicated name wrappper for linkage.
		/// </summary>
		/// <param name="name">The name to clash against COBOL's reserved keyword list.</param>
		/// <returns>The new name, or the old name if not clashed.</returns>
		protected string LinkageEscape(string name) 
		{
			return NameFactory.EscapeClash(name, this);
		}

		/// <summary>
		/// Return the current parameter object type for queried functions.
		/// </summary>
		/// <returns></returns>
		protected Parameter CurrentLinkageItem() 
		{
			// The linkage table is a Hashtable, so items come out in hash order, not in the order
			// they were added.
			return (Parameter)((DictionaryEntry)m_linkageEnumerator.Current).Value;
		}

		/// <summary>
		/// Used to reset the linkage iterator.
		/// </summary>
		protected void ResetLinkageIterator() 
		{
			// Reset the linkage enumurator
			m_linkageEnumerator = m_linkageItems.GetEnumerator();
			m_nextParameter = null;
			m_linkageEnumerator.Reset();
		}

		/// <summary>
		/// Used to return true or false depending on if the next linkage item was extracted.
		/// </summary>
		/// <returns></returns>
		protected bool NextLinkage() 
		{
			// Wrapper functions to hide dictionary enumerators
			return m_linkageEnumerator.MoveNext();
		}

		/// <summary>
		/// Checks to see if a name clashes against a yet unwritten linkage.
		/// </summary>
		/// <param name="name">The name to clash against already escaped linkage names.</param>
		/// <returns></returns>
		public bool IsNameClash(string name) 
		{
			// Escaped names clash only against linkage names already recorded, so names escaped
			// earlier may clash with items added later.
			return m_linkageItems.ContainsKey(name);
		}

		/// <summary>
		/// Used to generate a portion of the parameter list. The flags enable different
		/// linkage information to be returned. The following parameters allow for the
		/// construction of common parameter list patterns.
		/// </summary>
		/// <param name="sig">The signature structure that holds all the parameter information</param>
		/// <param name="bSubstReturning">Flag that instructs to return only the returning element</param>
		/// <param name="bSkipUsingPhrase">Flag that instructs the contract not to write the using phrase</param>
		/// <returns></returns>
		protected string GenerateParameterList(CallSignature sig, bool bSubstReturning, bool bSkipUsingPhrase) 
		{
			// Iterate over the parameters of the call interate down the list.
			bool reset = true;
			bool usingw = false;

			StringBuilder str = new StringBuilder();
			IEnumerator e = sig.GetParameterEnumerator();
			if (null != e) 
			{
				e.Reset();
				while (e.MoveNext()) 
				{
					// The "using" keyword is written once, before the first parameter, and is left
					// out when the caller builds an ENTRY phrase that supplies its own.
					if (!usingw && !bSkipUsingPhrase) 
					{
						str.Append(" using\n");
						usingw = true;
					}
					Parameter p = (Parameter) e.Current;
					str.Append("                 ");
					// The reset flag starts true, meaning by reference is in effect; "by value" or
					// "by reference" is written only when the mode changes, so by-reference
					// parameters at the start get no keyword.
					if (p.IsByValue) 
					{
						if (reset) 
						{
							str.Append(" by value ");
							reset = false;
						}
					}
					if (!p.IsByValue) 
					{
						if (! reset) 
						{
							str.Append(" by reference ");
							reset = true;
						}
					}
					str.Append(GetLinkageName(p) + "\n");
				}
			}

			// Append a returning parameter if the 
			if (null != sig.Returning) 
			{
				// The returning item needs indenting only when it starts a fresh line, which is
				// when nothing was written yet or the last parameter ended with a newline.
				if (str.Length == 0 || (str.ToString().Substring(str.Length-1, 1) == "\n"))  
				{
					str.Append("        ");
				}
				// With bSubstReturning the returned item becomes one more by-reference parameter,
				// since an entry point cannot declare a returning phrase.
				if (!bSubstReturning)
				{
					str.Append(" returning ");
				}
				else 
				{
					// Note by Value Classes are not implemented on GC Class, and returned
					// by reference.
					if (!usingw && !bSkipUsingPhrase) 
					{
						str.Append(" using ");
					} 
					else 
					{
						str.Append(" by reference ");
					}
				}
				str.Append(GetLinkageName(sig.Returning) + "\n");
			}
			return str.ToString();
		}
		/// <summary>
		/// Method to add a blank linkage item to the linkage data. Used to create 
		/// a local storage data item for a proxy.
		/// </summary>
		/// <param name="p">The linkage item Parameter to add to the linkage list.</param>
		protected void AddLinkageItem(Parameter p) 
		{
			// Unlike GetLinkageName this uses Add directly, so adding a name already in the table
			// throws.
			m_linkageItems.Add(p.Name, p);
		}

		/// <summary>
		/// A small method to parameterize the creation of linkage data
		/// </summary>
		/// <param name="p">The parameter with the current linkage information</param>
		/// <returns>The Data Item declaration as a string</returns>
		protected string GenerateDataItem(Parameter p) 
		{
			StringBuilder str =  new StringBuilder("       01 ");
			str.Append(p.Name);
			str.Append(" " + p.Usage + ".\n");
			return str.ToString();
		}
		/// <summary>
		/// This method provides the base contract for the extracting the native
		/// assembly Cobol program.
		/// </summary>
		/// <returns> A string reference to native source code.</returns>
		protected virtual string GetCobolProgram() 
		{
			return null;
		}

		/// <summary>
		/// The items of the linkage table represented by a hashtable.
		/// </summary>
		protected Hashtable m_linkageItems = new Hashtable();
		/// <summary>
		/// A reference to the current linkage enumurator to aid in iteration.
		/// The the hashing characteristics of a hashtable make it possible to
		/// only iterate over the list of linkage items once.
		/// </summary>
		protected System.Collections.IEnumerator m_linkageEnumerator = null;
		/// <summary>
		/// Used to hold the information for the current parameter
		/// </summary>
		protected Parameter m_nextParameter = null;

		/// <summary>
		/// Record the outter generator object for calls back into the main
		/// generator.
		/// </summary>
		protected CobolInteropGenerator m_gen = null;
	}
}
