using System;
using System.IO;
using System.Collections;
using QuabeVex.Interop.DB;
using System.Text;
using QuabeVex.Interop.Utility;

namespace QuabeVex.Interop.Gen 
{
	/// <summary>
	/// This class generates the inbound and static invoke proxy routines for the various dlls. 
	/// It constructs a nice generation wrapper around the core implementation of the proxies as
	/// well as to generate the necessary linkages.
	/// </summary>
	public class UMInboundGen : UMCobolGenerator
	{
		/// <summary>
		///  The final entry point words.
		/// </summary>
		protected const string COBOL_PROGRAM =
				@"
      $set mfoo
       program-id. %NAME%.

       class-control. 
%CLASSLIST%
       .
       working-storage section.
       01 %PP% procedure-pointer.

       local-storage section. 
       01 %LOCALSTORAGEITEM%		PIC X. 

       linkage section.
%LINKAGE%

       procedure division.
%SETPP%
           exit program.
";

		/// <summary>
		/// A constant message sequence for the invoke to call one proxy
		/// </summary>
		private const string COBOL_INVOKE_PROXY = 
			@"       ENTRY ""%ENTRYNAME%"" using %PROXY% 
%PARAMS%
         . 
		invoke %PROXY% ""%MESSAGE%"" 
            %MESSAGETAIL%
        exit program.
";
		/// <summary>
		/// Selection templates for the entry and destination setup
		/// KLUDGE: There This only works if the DLLs functions are distributed over the DLL image.
		/// </summary>
		private const string COBOL_SETPP = 
			@"		set %PP% to entry ""%TARGET%""";

		/// <summary>
		/// The variables that hold the linkage definitions for the target
		/// </summary>
		protected string m_wsPP = "wsPP";

		/// <summary>
		/// A constant message sequence for the invoke to call ome proxy
		/// </summary>
		private const string COBOL_STATIC_INVOKE_PROXY = 
			@"       ENTRY ""%ENTRYNAME%"" %PARAMS%
         . 
		invoke %PROXY% ""%MESSAGE%"" 
            %MESSAGETAIL%
        exit program.
";
		/// <summary>
		/// The variables that hold the linkage definitions for the target
		/// </summary>
		protected string m_lsProxy = "lsProxyObj";

		/// <summary>
		/// The constructor for the inbound unmanaged cobol generator
		/// </summary>
		/// <param name="gen"> The Parent Generator </param>
		public UMInboundGen(CobolInteropGenerator gen)
		{
			m_gen = gen;
		}

		/// <summary>
		/// Generate the interop proxies from the supplied cci group
		/// </summary>
		/// <param name="prog">A cci group reference</param>
		/// <param name="writer">An output writer to generate value to</param>
		/// <param name="dllNames">THe list of dlls to generate for. Developing a single proxy cannot be certain that the code
		/// or data associated with a given entry point DLL will be allocated to the same placement at runtime.
		/// </param>
		internal void Generate(MFAssembly prog, TextWriter writer, string[] dllNames)
		{
			// Generate the inbound proxies for the assembly
			string entries = GenerateEntryPoints(prog);
			// Entry points and invokes must be generated before GenerateLinkage, because
			// generating them is what fills the linkage table.
			string invokes = GenerateInvokeProxies(prog);
			string classlist;
			// The static invokes return a class control list, which must be
			// injected into the program after linkage generation.
			string sinvokes = GenerateStaticInvokeEntryPoints(prog, out classlist);
			string linkage = GenerateLinkage(prog);
			// The procedure pointer name is escaped after the linkage is collected, so it is
			// checked against every linkage name in use.
			GeneratePP(prog);
			// Generate the file and and load of the CCI group
			StringBuilder pgm = new StringBuilder(COBOL_PROGRAM);
			pgm.Replace("%NAME%", NameFactory.GetName(NameFactory.NameSymbols.UMInbound));
			pgm.Replace("%LINKAGE%", linkage);
			pgm.Replace("%SETPP%", GenerateLoadDLLCode(dllNames));
			// The local storage item is escaped against the same linkage names so it cannot share
			// a name with a linkage item.
			pgm.Replace("%LOCALSTORAGEITEM%", NameFactory.EscapeClash("lsRItem", this));
			pgm.Replace("%CLASSLIST%", classlist);
			pgm.Replace("%PP%", m_wsPP);
			pgm.Append(entries);
			pgm.Append(invokes);
			pgm.Append(sinvokes);

			writer.Write(pgm.ToString());
		}

		protected string GenerateLoadDLLCode(string[] dllNames) 
		{
			// A wrapper around the single dll load for a join of the results.
			StringBuilder sb = new StringBuilder();
			// One set statement is written per library, all into the same procedure pointer, so
			// only the last library's entry is left in it.
			for (int i = 0; i < dllNames.GetLength(0); i++) 
			{
				StringBuilder ar = new StringBuilder(COBOL_SETPP);
				ar.Replace("%PP%", m_wsPP);
				ar.Replace("%TARGET%", dllNames[i]);
				sb.Append(ar + "\n");
			}
			return sb.ToString();           
		}

		protected string GenerateStaticInvokeEntryPoints(MFAssembly prog, out string classControl) 
		{
			// Get a list of all the classnames that appear in the static invokes that are unique
			IEnumerator cList = prog.GetClasses();
			cList.Reset();
			StringBuilder sb = new StringBuilder();
			StringBuilder sbCl = new StringBuilder();
			// Perform iteration over each class listed
			while (cList.MoveNext()) 
			{
				string c = (string) cList.Current;
				string target = "";
				IEnumerator sInvokes = prog.GetStaticInvokes(c);
				sInvokes.Reset();
				// Build the invoke entry points
				while (sInvokes.MoveNext()) 
				{
					CobolInvoke invoke = (CobolInvoke) sInvokes.Current; 
					sb.Append(GenerateStaticInvokeEntryPoint(invoke));
					target = invoke.Target;
				}
				// The class control line uses the target of the last static invoke seen for the
				// class; a class with no static invokes gets an empty target.
				sbCl.Append("       " + target + " is class \"" + c + "\"\n");
			}
			classControl = sbCl.ToString();
			return sb.ToString();
		}

		protected string GenerateStaticInvokeEntryPoint(CobolInvoke invoke) 
		{
			string entryname = m_gen.MapDNOBStaticInvokeName(invoke.ClassConnector, invoke.Name);
			StringBuilder sb = new StringBuilder(GenerateInvokeProxy(invoke, entryname, COBOL_STATIC_INVOKE_PROXY, false));
			// %PROXY% is replaced here with the static target, which is why GenerateInvokeProxies
			// only rewrites the placeholders left in the instance proxies.
			sb.Replace("%PROXY%", invoke.Target);
			return sb.ToString();
		}

		protected void GeneratePP(MFAssembly prog) 
		{
			m_wsPP = LinkageEscape(m_wsPP);
		}
		/// <summary>
		/// Generates the entry points for the target
		/// </summary>
		/// <param name="prog">The target</param>
		/// <returns></returns>
		protected string GenerateEntryPoints(MFAssembly prog) 
		{
			// Call the individual entry point generators
			StringBuilder sb = new StringBuilder();
			IEnumerator calls = prog.GetCallsEnumerator();
			if (null != calls) 
			{
				calls.Reset();
				while (calls.MoveNext()) 
				{
					CobolCall call = (CobolCall) calls.Current;              
					sb.Append(GenerateEntryPoint(call));
				}
			}


			return sb.ToString();
		}

		protected string GenerateInvokeProxies(MFAssembly prog) 
		{
			StringBuilder sb = new StringBuilder();
			IEnumerator calls = prog.GetInvokesEnumerator();
			if (null != calls) 
			{
				calls.Reset();
				while (calls.MoveNext()) 
				{
					sb.Append(GenerateInstanceInvokeProxy((CobolInvoke)calls.Current));
				}
			}

			// The proxy object name is escaped only after all instance proxies are built, and it
			// is then registered as a linkage item so later escapes avoid it.
			m_lsProxy = LinkageEscape(m_lsProxy);
			sb.Replace("%PROXY%", m_lsProxy);
			AddLinkageItem(new Parameter(m_lsProxy, COBOL_TYPE.I2T_object_reference, 4, false, false, 1));
			return sb.ToString();
		}

		protected string GenerateInvokeProxy(CobolInvoke invoke, string entry, string template, bool bNotStatic) 
		{
			// Creates a string builder and starts the generation of a managed invoke proxy.
			StringBuilder sb = new StringBuilder(template);
			StringBuilder sb2 = new StringBuilder();
			sb.Replace("%ENTRYNAME%", entry);
			// The first list, with a returning phrase, goes after the invoke; the second turns
			// returning into a parameter for the ENTRY header.
			string linkage = GenerateParameterList(invoke, false, false);
			if ("" != linkage) 
			{
				sb2.Append(linkage);
				sb.Replace("%MESSAGETAIL%", sb2.ToString());
			} 
			else 
			{
				sb.Replace("%MESSAGETAIL%", "");
			}
			// For instance proxies bNotStatic skips the using phrase, since the template already
			// wrote "using %PROXY%" before the parameters.
			linkage = GenerateParameterList(invoke, true, bNotStatic);
			sb.Replace("%PARAMS%", linkage);
			// Expand the method name to match the raw method name
			sb.Replace("%MESSAGE%", invoke.Name);
			return sb.ToString();
		}

		protected string GenerateInstanceInvokeProxy(CobolInvoke invoke) 
		{
			return GenerateInvokeProxy(invoke, m_gen.MapDNOBEntryName(invoke.Name), COBOL_INVOKE_PROXY, true);
		}

		protected string GenerateEntryPoint(CobolCall call) 
		{
			StringBuilder entry = new StringBuilder("ENTRY \"");
			StringBuilder call_str = new StringBuilder("CALL \"");
			// The entry name is the mapped short name while the CALL still uses the original name,
			// so the proxy forwards from the mapped entry to the real target.
			entry.Append(m_gen.MapDNOBEntryName(call.Name) + "\"");
			call_str.Append(call.Name + "\"");

			string linkage = GenerateParameterList(call, false, false);
			if ("" != linkage) 
			{
				call_str.Append(linkage);
				linkage = GenerateParameterList(call, true, false);
				entry.Append(linkage);
			}
			StringBuilder generate = new StringBuilder(COBOL_ENTRY);
			generate.Replace("%ENTRY-HEADER%", entry.ToString());
			generate.Replace("%CALL%", call_str.ToString());
			return generate.ToString();
		}

		/// <summary>
		/// This method provides the base contract for the extracting the native assembly
		/// Cobol program.
		/// </summary>
		/// <returns> A string reference to native source code.</returns>
		protected override string GetCobolProgram() 
		{
			return COBOL_PROGRAM;
		}
	}
}
