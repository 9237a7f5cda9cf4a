using System;
using QuabeVex.Interop.DB;
using System.IO;
using System.Collections;
using System.Text;
using QuabeVex.Interop.Utility;

namespace QuabeVex.Interop.Gen
{
	/// <summary>
	/// This is the major QuabeVex Interop generator for COBOL and obeys the IInteropGenerator interface.
	/// This generator supports ALL the available interop formats though output objects can be nullified.
	/// The only assumption for this generator is that the managed code is being called by COBOL.
	/// This assumption applies to the outbound COBOL Groups Generator.
	/// </summary>
	public class CobolInteropGenerator : IInteropGenerator
	{
		/// <summary>
		/// A stateless to interop generator for managed COBOL.
		/// </summary>
		public CobolInteropGenerator()
		{
		}
		/// <summary>
		/// Declares the database used to extract entry names from 
		/// </summary>
		/// <param name="assembly">The assembly or PE file format to extract information from</param>
		public void SetAssembly(QuabeVex.Interop.DB.MFAssembly assembly) 
		{
			m_dnAssembly = assembly;
		}
		/// <summary>
		/// Declares the database to extract information from for unmanaged libraries.
		/// </summary>
		/// <param name="dll">The CCI unmanaged library or executable to extract information from</param>
		public void SetDll(QuabeVex.Interop.DB.MFDll dll) 
		{
			m_umDll = dll;
		}

		/// <summary>
		/// Declares output streams where generated data will go, and sets the generation options.
		/// </summary>
		/// <param name="dnOutbound">Outbound stream writer</param>
		/// <param name="dnInbound">Inbound Stream Writer</param>
		/// <param name="umOutbound">Unmanaged Outbound Stream Writer</param>
		/// <param name="umInbound">Unmanaged Inbound Stream Writer</param>
		/// <param name="trigger">Trigger Stream Writer</param>
		public void SetOutputStreams(StreamWriter dnOutbound, StreamWriter dnInbound, StreamWriter umOutbound, StreamWriter umInbound, StreamWriter trigger) 
		{
			m_dnibWriter = dnInbound;
			m_dnobWriter = dnOutbound;
			m_umibWriter = umInbound;
			m_umobWriter = umOutbound;
			m_trigWriter = trigger;
		}

		/// <summary>
		/// Generate the contents of the proxies.
		/// </summary>
		public void Generate() 
		{
			// The name factory is built before any generator runs, so every later GetName and
			// EscapeClash call in the sub-generators sees the same table.
			NameFactory.MakeNameFactory(this);
			if (null != m_dnobWriter) 
			{
				DNOutboundGen generator = new DNOutboundGen(this);
				generator.Generate(m_dnAssembly, m_dnobWriter);
			}
			if (null != m_dnibWriter) 
			{
				DNInboundGen generator = new DNInboundGen(this);
				generator.Generate(m_dnAssembly, m_dnibWriter);
			}
			if (null != m_umibWriter) 
			{
				UMInboundGen generator = new UMInboundGen(this);
				// The inbound program sets its procedure pointer once per library, so it needs the
				// full name list rather than a single name.
				string[] dllnames = GetDllNames();
				generator.Generate(m_dnAssembly, m_umibWriter, dllnames);
			}
			if (null != m_umobWriter) 
			{
				UMOutboundGen generator = new UMOutboundGen(this);
				// The unmanaged outbound program is given the single DllName of the unmanaged
				// database, while the inbound one loads every library name, so SetDll must have
				// been called whenever either unmanaged stream is set.
				generator.Generate(m_dnAssembly, m_umobWriter, m_umDll.DllName);
			}
			if (null != m_trigWriter) 
			{
				// The trigger is the only output that needs extra input; without a main program
				// name it throws instead of writing a launcher that calls an empty entry.
				if (null == m_mainProg) 
				{
					Status status = new Status(INTEROP_ERROR_CODE.IDB_NO_MAIN_SEEN);
					status.Throw();
				}
				TriggerGen generator = new TriggerGen(this);
				generator.Generate(m_mainProg, m_trigWriter);
			}
		}

		/// <summary>
		/// Retrieve the names of all UM libraries from a cci or PE unmanaged database.
		/// </summary>
		/// <returns>The array of string that are the names of the unmanaged libraries from the database</returns>
		internal string[] GetDllNames() 
		{
			// The array is sized from NumberOfDlls before enumerating; if the enumerator yields
			// more names than that count, the write past the end throws, and if it yields fewer,
			// the tail stays null.
			string[] names = new string[m_umDll.NumberOfDlls];
			IEnumerator e = m_umDll.AllDllNames();
			e.Reset();
			int n = 0;
			while (e.MoveNext()) 
			{
				names[n] = (string) e.Current;
				n++;
			}
			return names;

		}

		/// <summary>
		/// Schedules an inbound DN name for mapping.
		/// </summary>
		/// <param name="name">The original unmanaged entry point name</param>
		/// <returns>The managed entry point name or System.Void if the name was void</returns>
		internal string MapDNIBEntryName(string name) 
		{
			// The counter advances on every call, even when the name was already mapped and the
			// suggestion is thrown away, so generated numbers can skip but are never reused.
			string rname = RemapName(name, "DNIB" + m_ibNameCounter, m_htIBEntryNames, m_htIBEntryNamesReverse);
			m_ibNameCounter++;
			return rname;
		}

		/// <summary>
		/// Schedules outbound entry name for mapping and returns the cobol unmanaged program point name
		/// </summary>
		/// <param name="name">The entry point name to map</param>
		/// <returns>The unmanaged name to call</returns>
		internal string MapDNOBEntryName(string name) 
		{
			string rname = RemapName(name, 
				"DNOB" +  m_obNameCounter, 
				m_htOBEntryNames, 
				m_htOBEntryNamesReverse);
			m_obNameCounter++;
			return rname;
		}

		/// <summary>
		/// Schedule a name to be mapped for a static invoke and returns a string of the name to declare
		/// as an entry point.
		/// </summary>
		/// <param name="classname">The managed class that has the name, needed for name mangling</param>
		/// <param name="name">The original name</param>
		/// <returns>The new name of the entry point</returns>
		internal string MapDNOBStaticInvokeName(string classname, string name) 
		{
			// The class name is joined with an underscore so the same method name on two classes
			// maps to two distinct static entry points.
			string rname = RemapName(classname + "_" + name, 
				"DNOBS" + m_obsNameCounter, 
				m_htOBsEntryNames, 
				m_htOBsEntryNamesReverse);
			m_obsNameCounter++;
			return rname;
		}

		/// <summary>
		/// Core name mapping routine. Takes a name and a suggested name, and if the name is not in the set of 
		/// names the routine clashes the proposed name against a dictionary for illegal characters and truncates
		/// the name and then hashes the name with the new name. An error if a name cannot be mapped uniquely
		/// can be thrown.
		/// </summary>
		/// <param name="name">The name to map</param>
		/// <param name="suggestedName">The suggested name</param>
		/// <param name="nameDict">The table for the map set</param>
		/// <param name="reverseDict">The reverse dictionary</param>
		/// <returns></returns>
		protected string RemapName(string name, string suggestedName, Hashtable nameDict, Hashtable reverseDict) 
		{
			// A name seen before returns its first mapping, so repeated calls for one name always
			// yield the same entry name.
			if (!nameDict.ContainsKey(name)) 
			{
				StringBuilder nb = new StringBuilder(suggestedName);
				// Each clash prefixes an X, so "DNOB3" becomes "XDNOB3", then "XXDNOB3", until the
				// name is free or longer than 30 characters.
				while (IsNameClashDN(nb.ToString())) 
				{
					if (nb.Length > 30) 
					{
						// Past 30 characters every "XX" pair becomes "YZ" once; if that form still
						// clashes the mapping fails, because no further retry is made.
						nb.Replace("XX", "YZ");
						if (IsNameClashDN(nb.ToString()))
						{
							// The error always reports the outbound counter, whichever table was
							// being mapped.
							Status s = new Status(INTEROP_ERROR_CODE.IDB_CANNOT_MAP_NAME,
								"DNOB" + m_obNameCounter);
							s.Throw();
						}
						else break;
					}
					else 
					{
						nb.Insert(0, "X");
					}
				}
				// Both tables must take the entry; Hashtable.Add throws on a duplicate key, so if
				// two names ever produced the same mapped name the reverse add would throw rather
				// than silently overwrite.
				nameDict.Add(name, nb.ToString());
				// Note this relies on a forced exception. The two structures must be synchronized. 
				reverseDict.Add(nb.ToString(), name);
				return nb.ToString();
			} 
			else 
			{
				return (string) nameDict[name];
			}
		}
		/// <summary>
		/// Performs the reverse map from a mangled managed name to an unmanaged outbound name.
		/// Used by the delegate table proxy generator.
		/// </summary>
		/// <param name="name">The mangled name</param>
		/// <returns>The unmangled outbound name</returns>
		internal string UnMapDNOBEntryName(string name) 
		{
			// Only outbound entry names can be reversed; static and inbound mappings have their
			// own reverse tables that this method does not consult.
			if (!m_htOBEntryNamesReverse.Contains(name)) 
			{
				Status s = new Status(INTEROP_ERROR_CODE.IDB_UNMAPEQUEST_NAME, name);
				s.Throw();
			}
			// Note Clash Resolution Presumes Names Added To the Reverse List Only.
			return (string) m_htOBEntryNamesReverse[name];
		}
		/// <summary>
		/// Used to force a pass over the managed database to extract any method names without generating 
		/// any output. Normally invoked before any generation starts to extract all names of interest
		/// in case parameters force a symbol to be second in the Dictionary. 
		/// </summary>
		internal void ExtractEntryNames() 
		{
		}
		/// <summary>
		/// Used to force a pass of any unmanaged parameters to force names into the dictionary.
		/// </summary>
		internal void ExtractOutboundLinkageNames() 
		{
		}
		/// <summary>
		/// Used to force a pass of the assembly database to extract all the data association names.
		/// </summary>
		internal void ExtractInboundLinkageNames() 
		{
		}
		/// <summary>
		/// Retrieve the name for a framework datatype. Presumes COBOL.
		/// </summary>
		/// <param name="frameworkName">The dotnet framework name, during algorithm initialization</param>
		/// <returns>The name for the framework as defined by this compiler, or void if ignored</returns>
		internal string GetFrameworkDataname(string frameworkName) 
		{
			// Always null, so callers cannot yet rely on a framework data name.
			return null;
		}

		// Direct User Settable Properties

		/// <summary>
		/// Gets or Sets the namespace for the inbound proxy classes and method invokes
		/// </summary>
		public String IBNamespace
		{
			get
			{
				return m_IBNamespace;
			}

			set
			{
				m_IBNamespace = value;
			}
		}

		/// <summary>
		/// Gets or Sets the namespace for the outbound proxy classes and method invokes;
		/// </summary>
		public String OBNamespace
		{
			get
			{
				return m_OBNamespace;
			}

			set
			{
				m_OBNamespace = value;
			}
		}
		/// <summary>
		/// Gets or sets the namespace that all groups should be contained in
		/// </summary>
		public String AppNamespace
		{
			get
			{
				return m_AppNamespace;
			}
			set 
			{
				m_AppNamespace = value;
			}
		}

		/// <summary>
		/// Declares the source filename for the trigger. Attemps to keep cobol and
		/// python sources in sync.
		/// </summary>
		public string TriggerName
		{
			get 
			{
				// These properties read and write the shared NameFactory table, so setting one
				// changes the file name every generator uses, not just this instance.
				return NameFactory.GetName(NameFactory.NameSymbols.DNTrigger);
			}
			set 
			{
				NameFactory.NameArray[(int)NameFactory.NameSymbols.DNTrigger] = value;
			}
		}
		/// <summary>
		/// Declares the source filename for the dn inbound.
		/// </summary>
		public string DNIBName
		{
			get 
			{
				return NameFactory.GetName(NameFactory.NameSymbols.DNIBProxy);
			}
			set 
			{
				NameFactory.NameArray[(int)NameFactory.NameSymbols.DNIBProxy] = value;
			}
		}
		/// <summary>
		/// Declares the source filename for the dn outbound.
		/// </summary>
		public string DNOBName
		{
			get 
			{
				return NameFactory.GetName(NameFactory.NameSymbols.DNOBProxy);
			}
			set 
			{
				NameFactory.NameArray[(int)NameFactory.NameSymbols.DNOBProxy] = value;
			}
		}
		/// <summary>
		/// Declares the source filename for the um inbound.
		/// </summary>
		public string UMIBName
		{
			get 
			{
				return NameFactory.GetName(NameFactory.NameSymbols.UMInbound);
			}
			set 
			{
				NameFactory.NameArray[(int)NameFactory.NameSymbols.UMInbound] = value;
			}
		}
		/// <summary>
		/// Declares the source filename for the um outbound.
		/// </summary>
		public string UMOBName
		{
			get 
			{
				return NameFactory.GetName(NameFactory.NameSymbols.UMOutbound);
			}
			set 
			{
				NameFactory.NameArray[(int)NameFactory.NameSymbols.UMOutbound] = value;
			}
		}
		/// <summary>
		/// Gets or sets the main program
		/// </summary>
		public string MainProgramName 
		{
			get 
			{
				return m_mainProg;
			}
			set 
			{
				m_mainProg = value;
			}
		}

		/// <summary>
		/// Check to ensure that a generated name will not clash with the 
		/// """".Net""""  keywords
		/// </summary>
		/// <param name="name">The name to check for a clash</param>
		/// <returns>True if the name clashes with a dotnet name</returns>
		internal bool IsNameClashDN(string name) 
		{
			// Clash checks go to the managed assembly database, so SetAssembly must come before
			// any name mapping.
			return m_dnAssembly.IsNameClash(name);
		}

		protected QuabeVex.Interop.DB.MFAssembly m_dnAssembly = null;
		protected QuabeVex.Interop.DB.MFDll m_umDll = null;

		protected string m_mainProg = null;				// The name of the main program to extract and run from the IL

		protected StreamWriter m_dnibWriter = null;		// Stream writer for inbound dotnet generated cobol paragraphs
		protected StreamWriter m_dnobWriter = null;		// Stream writer for outbound dotnet generated cobol paragraphs
		protected StreamWriter m_umibWriter = null;		// Stream writer for inbound unmanaged generated cobol paragraphs
		protected StreamWriter m_umobWriter = null;		// Stream writer for outbound unmanaged generated cobol paragraphs
		protected StreamWriter m_trigWriter = null;		// Stream writer for the trigger program
		
		private const int INITIAL_LIST_CAPACITY = 32;	// Initial size of the various hastables in terms of name

		/// <summary>
		/// The three counters are independent, so outbound, static and inbound suggestions each
		/// start at zero in their own name spaces.
		/// </summary>
		protected int m_obNameCounter = 0;				// Counter to keep the generated names containing a deterministic number for auto creation
		protected int m_obsNameCounter = 0;				// Counter to keep the generated names containing a deterministic number for auto creation
		protected int m_ibNameCounter = 0;				// Counter to keep the inbound generated names containing a deterministic number for auto creation
		// The hashtables for name mapping
		protected Hashtable m_htOBEntryNames = new Hashtable(INITIAL_LIST_CAPACITY);		// Hashtable that contains keys to the current mangled outbound names
		protected Hashtable m_htOBEntryNamesReverse = new Hashtable(INITIAL_LIST_CAPACITY);	// Hashtable that contains mappings from mangled names to outbound names
		protected Hashtable m_htOBsEntryNames = new Hashtable(INITIAL_LIST_CAPACITY);		// Hashtable that contains the static invokes
		protected Hashtable m_htOBsEntryNamesReverse = new Hashtable(INITIAL_LIST_CAPACITY);// Same as above
		protected Hashtable m_htIBEntryNames = new Hashtable(INITIAL_LIST_CAPACITY);		// Hashtable that contains the mangled inbound names                          
		protected Hashtable m_htIBEntryNamesReverse = new Hashtable(INITIAL_LIST_CAPACITY); // Hashtable that contains the mangled inbound names
		protected Hashtable m_dicDataNames = new Hashtable(INITIAL_LIST_CAPACITY);			// Hashtable that contains the mangling of the datanames for mangled'ing
		protected Hashtable m_dicEntryNames = new Hashtable(INITIAL_LIST_CAPACITY);			// Hashtable that contains the mangled entry points
		protected Hashtable m_dic_EntrySigs = new Hashtable(INITIAL_LIST_CAPACITY);			// Hashtable that contains the mangled entry signatures

		// Class and namespace name tables
		protected string m_IBNamespace = "MIBProxy";
		protected string m_OBNamespace = "MOBProxy";
		protected string m_AppNamespace = "custgrid";
	}
}
