using System.Text;
using QuabeVex.Interop.DB;
using QuabeVex.Interop.Utility;

namespace QuabeVex.Interop.Gen
{
	/// <summary>
	/// Manages name creation and clashes for all elements of the interop generation
	/// system.
	/// </summary>
	public class NameFactory
	{
		static protected NameFactory			theFactory = null;
		static protected CobolInteropGenerator	theGen = null;

		/// <summary>
		/// This enumeration contains an enumeration of all the common symbols to be
		/// created for all interop wrappers.
		/// </summary>
		public enum NameSymbols
		{
			DNOBProxy = 0,
			DNIBProxy,
			DNTrigger,
			FrameworkInitMethod,
			FWObjectProxy,
			UnProxyMethod,
			InitProxy,
			WrappedObject,
			AddPPToUm,
			UMInbound,
			UMOutbound,
			WSPPTable
		}

		/// <summary>
		/// Entries are indexed by NameSymbols and must stay in the same order as the enum. GetName
		/// overwrites an entry with its escaped form, so that escape lasts for the rest of the
		/// process.
		/// </summary>
		internal static string[] NameArray = {"MOBProxy",
											"MIBProxy",
											"DNTrigger",
											"FrameworkInit",
											"FWObjectProxy",
											"UnProxy",
											"InitProxy",
											"m-wrapped",
											"AddPPToUM",
											"UMInbound", 
											"UMOutbound",
											"WSPP"};

		static internal void MakeNameFactory(CobolInteropGenerator gen)
		{
			// Only the first generator is kept; later calls are ignored, so names always resolve
			// against that first instance.
			if (null == theGen)
				theGen = gen;
		}

		/// <summary>
		/// Escape a name that clashes with a reserved word of some kind.
		/// </summary>
		/// <param name="name">The name to escape.</param>
		/// <param name="clashchk">The IClashChecker to test the name against.</param>
		/// <returns>The escaped name or the original name.</returns>
		static public string EscapeClash(string name, IClashChecker clashchk	)
		{
			StringBuilder result = new StringBuilder(name);
			// Prefixes "x" until the name no longer clashes or reaches 31 characters; one final
			// check throws if it still clashes.
			while ((result.Length < 31) && clashchk.IsNameClash(result.ToString()))
			{
				result.Insert(0, "x");
			}
			if (clashchk.IsNameClash(result.ToString()))
			{
				Status st = new QuabeVex.Interop.Utility.Status(INTEROP_ERROR_CODE.COULD_NOT_ESCAPE_NAME, name);
				st.Throw();
			}
			return result.ToString();
		}

		/// <summary>
		/// This function returns the string entry associated with the
		/// particular code (eg: MOB_PROXY in NameArray). A name clash check follows
		/// to test if this string is in current use elsewhere.
		/// </summary>
		/// <param name="sym">An index value from the NameSymbols struct.</param>
		/// <returns>The required name for this wrapper - maybe escaped.</returns>
		static public string GetName(NameSymbols sym)
		{
			int iNameSym = (int)sym;
			if (null == theGen)
			{
				Status st = new Status(INTEROP_ERROR_CODE.CALL_SETUP_FIRST);
				st.Throw();
			}
			string result = NameArray[iNameSym];
			if (theGen.IsNameClashDN(result))
			{
				// The loop stops at the first name that does not clash or once the name is 33
				// characters long. The check below only throws when the length is over 33, so a
				// 33-character name that still clashes is stored and returned.
				while (result.Length < 33)
				{
					result = "x" + result;
					if (false == theGen.IsNameClashDN(result))
						break;
				}
				if (result.Length > 33)
				{
					Status st = new QuabeVex.Interop.Utility.Status(INTEROP_ERROR_CODE.COULD_NOT_ESCAPE_NAME, NameArray[iNameSym]);
					st.Throw();
				}
				else
				{
					NameArray[iNameSym] = result;
				}
			}
			return result;
		}

		static public string GetIBNamespace()
		{
			return theGen.IBNamespace;
		}

		static public string GetOBNamespace()
		{
			return theGen.OBNamespace;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public NameFactory()
		{
		}
	}
}
