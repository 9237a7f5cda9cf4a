using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections;
using QuabeVex.Interop.DB;
using System.Text;
using QuabeVex.Interop.Utility;

namespace QuabeVex.Interop.Gen 
{
	/// <summary>
	/// Generates the unmanaged outbound COBOL proxy program.
	/// </summary>
	public class UMOutboundGen : UMCobolGenerator
	{
		/// <summary>
		/// The main generator for managed code called by unmanaged Cobol
		/// </summary>
		protected const string COBOL_PROGRAM = 
			@"
       program-id. %NAME%.
       special-names.
       call-convention 74 is winapi
       .

       working-storage section.
       01 %PPTABLE% procedure-pointer occurs %PPTOCCURS%.
 
       local-storage section. 
       01 %LOCALSTORAGEITEM%		PIC X. 

       linkage section.
       01 %LNKREVISION%      pic x(4) comp-5. 
       01 %LNKINDEX%      pic x(4) comp-5. 
       01 %LNKPROCPOINTER%      procedure-pointer.
       01 %LNKSUCCESS%      pic x comp-5. 
%LINKAGE%

       procedure division.
           exit program.
";
		/// <summary>
		/// The sample code for making the initialize routine
		/// KLUDGE: In a real version this should be channelled through register or 
		/// a later version could specify the revision match at invoke().
		/// </summary>
		protected const string COBOL_UM_INITCODE =
			@"
       *> This entry is called repeatedly by the managed code
       *> to populate the entry point table.
       *> If the revision codes do not match, lnkSuccess returns 0.
       ENTRY ""%INITENTRY%"" using %LNKREVISION% %LNKINDEX%
                                    %LNKPROCPOINTER% %LNKSUCCESS%.
        if %LNKREVISION% = %REVISIONCODE%
            set %PPTABLE%(%LNKINDEX%) to %LNKPROCPOINTER%
            move 1 to %LNKSUCCESS%
        else
            move 0 to %LNKSUCCESS%
        end-if
        exit program.
";

		protected int m_nCallCounter = 0;
		protected int m_nClassCounter = 0;
		protected string m_ppTableName = "wsPP";
		protected string m_revisionName = "lnkRevision";
		protected string m_indexName = "lnkIndex";
		protected string m_pPointerName = "lnkPPointer";
		protected string m_successName = "lnkSuccess";

		/// <summary>
		/// The UM outbound generator constructor
		/// </summary>
		/// <param name="gen"> The parent generator. </param>
		public UMOutboundGen(CobolInteropGenerator gen)
		{
			m_gen = gen;
		}

        /// <summary>
		/// Generates the unmanaged outbound code for the QuabeVex Interop COBOL generator.
		/// </summary>
		/// <param name="prog">The managed cci group that is the source</param>
		/// <param name="writer">The text writer that accepts the generated source</param>
		/// <param name="dllName">The generated name of the dllname for the initialize routine</param>
		internal void Generate(MFAssembly prog, TextWriter writer, string dllName)
		{
			string entries = GenerateEntryPoints(prog);
			StringBuilder linkage = new StringBuilder(GenerateLinkage(prog));
			StringBuilder str = new StringBuilder(GetCobolProgram());
			str.Replace("%NAME%", NameFactory.GetName(NameFactory.NameSymbols.UMOutbound));
            // The table size is read after GenerateEntryPoints; the counter starts at 1 and is
            // bumped per proxied entry, so three proxied entries give an OCCURS of 4.
            str.Replace("%PPTOCCURS%", m_nCallCounter.ToString());
            // The init code is appended before the linkage names are substituted, so its
            // placeholders are replaced by the same calls as the template's; GenerateInitCode also
            // escapes those names before they are used.
            str.Append(GenerateInitCode());
            str.Replace("%LINKAGE%", linkage.ToString());
            str.Replace("%LNKREVISION%", m_revisionName);
            str.Replace("%LOCALSTORAGEITEM%", NameFactory.EscapeClash("lsRItem", this));
            str.Replace("%LNKINDEX%", m_indexName);
            str.Replace("%LNKPROCPOINTER%", m_pPointerName);
            str.Replace("%LNKSUCCESS%", m_successName);
            str.Append(entries);
            // The table name is replaced last because both the init code and the appended entry
            // calls contain %PPTABLE%.
            str.Replace("%PPTABLE%", NameFactory.EscapeClash(m_ppTableName, this));
            writer.Write(str.ToString());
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
			m_nCallCounter = 1;
			IEnumerator calls = prog.GetEntryPointsEnumerator();
			if (null != calls) 
			{
				calls.Reset();
				while (calls.MoveNext()) 
				{
					EntryPoint call = (EntryPoint) calls.Current;      
					if (call.IsProxied) 
					{
						// Only proxied entries take a table slot, and slots are numbered from 1 in
						// enumeration order, matching the COBOL table index.
						sb.Append(GenerateEntryPoint(call, m_nCallCounter++));
					}
				}
			}
			return sb.ToString();
		}
		/// <summary>
		/// Generates a single entry point from the supplied CCI Entry point
		/// </summary>
		/// <param name="call">An Entry point to generate a target from</param>
		/// <param name="nCall">The number of the procedure pointer to link the call to</param>
		/// <returns>A string reference to the COBOL program fragment that generates this entry point</returns>
		protected string GenerateEntryPoint(EntryPoint call, int nCall) 
		{
			// Create the text writers and substitution template databases
			StringBuilder entryh = new StringBuilder(COBOL_ENTRY);
			StringBuilder entry = new StringBuilder("ENTRY \"");
			StringBuilder call_str = new StringBuilder("CALL winapi %PPTABLE%(");
			entry.Append(call.Name + "\" ");
			call_str.Append(nCall.ToString() + ") ");
			string proc_using = GenerateParameterList(call, false, false);
			if ("" != proc_using) 
			{
				call_str.Append(proc_using);
				proc_using = GenerateParameterList(call, true, false);
				entry.Append(proc_using);
			}
			entryh.Replace("%ENTRY-HEADER%", entry.ToString());
			entryh.Replace("%CALL%", call_str.ToString());
			return entryh.ToString();
		}

		/// <summary>
		/// Generate the initialization routine for the target assembly setting all entry the entry
		/// points appropriately.
		/// </summary>
		/// <returns></returns>
		protected string GenerateInitCode() 
		{
			StringBuilder sb = new StringBuilder(COBOL_UM_INITCODE);
			// Ensure the lowly named things are not something like name
			m_revisionName = NameFactory.EscapeClash(m_revisionName, this);
			m_indexName = NameFactory.EscapeClash(m_indexName, this);
			m_pPointerName = NameFactory.EscapeClash(m_pPointerName, this);
			m_successName = NameFactory.EscapeClash(m_successName, this);
			// The revision code is fixed at 1; managed code passing any other revision gets a
			// success flag of 0 and no pointer is stored.
			sb.Replace("%REVISIONCODE%", "1");
			sb.Replace("%INITENTRY%", NameFactory.GetName(NameFactory.NameSymbols.AddPPToUm));
			return sb.ToString();
		}
	
		/// <summary>
		/// This method provides the base contract for the extracting the native
		/// assembly Cobol program.
		/// </summary>
		/// <returns> A string reference to native source code.</returns>
		protected override string GetCobolProgram() 
		{
			return COBOL_PROGRAM;
		}
	}
}
