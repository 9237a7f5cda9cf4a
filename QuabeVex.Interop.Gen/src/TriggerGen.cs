using System.Text;
using QuabeVex.Interop.Utility;
using System.IO;

namespace QuabeVex.Interop.Gen 
{
	/// <summary>
	/// Generate a COBOL Trigger.
	/// </summary>
	public class TriggerGen
	{
		/// <summary>
		/// Constructor that records the instance of the generator.
		/// </summary>
		/// <param name="gen">THe Origin Generator</param>
		public TriggerGen(CobolInteropGenerator gen)
		{
			m_gen = gen;
		}

		/// <summary>
		/// Generates the trigger between the line entry point and the main entry point
		/// in the il. Needs to get the main entry point from the target database.
		/// </summary>
		/// <param name="mainEntry">The main IL Entry Point</param>
		/// <param name="writer">The Output Writer</param>
		public void Generate(string mainEntry, TextWriter writer)
		{
			// Placeholders are replaced by plain text substitution, so a replacement value that
			// itself contains a placeholder such as %NAME% would be rewritten by a later step.
			StringBuilder trigger = new StringBuilder(COBOL_PROGRAM);
			trigger.Replace("%DNIBPROXY%", NameFactory.GetName(NameFactory.NameSymbols.DNIBProxy));
			trigger.Replace("%MIBPROXY%", m_gen.IBNamespace);
			trigger.Replace("%INIT%", NameFactory.GetName(NameFactory.NameSymbols.FrameworkInitMethod));
			// The main entry is emitted as a quoted CALL target after the init invoke, so the
			// framework init always runs before the main program.
			trigger.Replace("%START%", mainEntry);
			// %NAME% is replaced last and appears twice in the template, once in CLASS-ID and once
			// in END CLASS, and both take the same value.
			trigger.Replace("%NAME%", NameFactory.GetName(NameFactory.NameSymbols.DNTrigger));
			writer.Write(trigger.ToString());
		}

		protected CobolInteropGenerator m_gen;
		/// <summary>
		///  The COBOL Program That makes up the trigger
		/// </summary>
		protected const string COBOL_PROGRAM =
		    @"			CLASS-ID. %NAME% AS ""%NAME%"".
		REPOSITORY.
			CLASS DNIBProxy as ""%MIBPROXY%.%DNIBPROXY%""
		CLASS STATHREAD as ""System.STAThreadAttribute""
		. 
		STATIC.
			DATA DIVISION.
		WORKING-STORAGE SECTION.
		METHOD-ID. MAIN1 AS ""MAIN"" 
		CUSTOM-ATTRIBUTE is STATHREAD. 
		PROCEDURE DIVISION.
		invoke DNIBProxy ""%INIT%""
		Call ""%START%"" 
		EXIT PROGRAM.
		END METHOD MAIN1.
		END STATIC.
		END CLASS %NAME%.
";

	}
}
