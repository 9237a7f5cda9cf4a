// Stand-in for the maker's cbl2xml converter (the COBOL/XML wizard runs it):
//   cbl2xml [-d dirs] [-m map] [-p prefix] [-c out.cpy] [-x out.xsd] [-nocountin] source.cpy|.cbl
//       COBOL record -> XML schema (an element per data item) and a COBOL copybook mapped to it
//   cbl2xml [-p prefix] [-c out.cpy] [-nocountin] source.xsd    XML schema -> COBOL copybook
//   cbl2xml -v source.xml|.xsd                                  checks that the document/schema loads
// -log writes cbl2xml.log in the current directory; -noprompt is accepted (it never asks).
// Exit code 0 on success, 1 on failure (the reason is in the log).
using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace Cbl2Xml
{
	public class Program
	{
		public const string MapNamespace = "http://xml.quabevex.com/schema/xml/v1.0/mfxmlmap.xsd";
		static StringWriter log = new StringWriter();

		public static int Main(string[] args)
		{
			string dirs = null, map = null, prefix = "", cpy = null, xsd = null, source = null;
			bool countIn = true, validate = false, writeLog = false;
			int rc = 0;
			try
			{
				for (int i = 0; i < args.Length; i++)
				{
					switch (args[i].ToLowerInvariant())
					{
						case "-d": dirs = args[++i]; break;
						case "-m": map = args[++i]; break;
						case "-p": prefix = args[++i]; break;
						case "-c": cpy = args[++i]; break;
						case "-x": xsd = args[++i]; break;
						case "-nocountin": countIn = false; break;
						case "-v": validate = true; break;
						case "-log": writeLog = true; break;
						case "-noprompt": break;
						default:
							if (args[i].StartsWith("-"))
								throw new ApplicationException("Unknown option " + args[i]);
							source = args[i];
							break;
					}
				}
				if (source == null)
					throw new ApplicationException("No source file given");
				if (!File.Exists(source))
					throw new ApplicationException("Source file not found: " + source);
				string ext = Path.GetExtension(source).ToLowerInvariant();
				if (validate)
					Validate(source, ext);
				else if (ext == ".xsd")
				{
					ArrayList items = Copybook.FromSchema(source);
					Write(cpy != null ? cpy : Path.ChangeExtension(source, ".cpy"), Copybook.Write(items, prefix, countIn));
				}
				else
				{
					if (dirs != null && !File.Exists(dirs))
						throw new ApplicationException("Directives file not found: " + dirs);
					ArrayList items = Copybook.Parse(File.ReadAllText(source));
					if (items.Count == 0)
						throw new ApplicationException("No data items in " + source);
					Write(xsd != null ? xsd : Path.ChangeExtension(source, ".xsd"), Copybook.ToSchema(items));
					if (cpy != null)
						Write(cpy, Copybook.Write(items, prefix, countIn));
					if (map != null)
						Write(map, Copybook.ToMap(items, prefix));
				}
				log.WriteLine("cbl2xml: " + source + " processed successfully");
			}
			catch (Exception e)
			{
				log.WriteLine("cbl2xml: error: " + e.Message);
				rc = 1;
			}
			if (writeLog)
				File.WriteAllText("cbl2xml.log", log.ToString());
			Console.Write(log.ToString());
			return rc;
		}

		static void Write(string path, string text)
		{
			File.WriteAllText(path, text);
			log.WriteLine("cbl2xml: wrote " + path);
		}

		/// <summary>An .xsd must load and compile; an .xml must be well formed and valid against the
		/// schemas its schemaLocation attributes name.</summary>
		static void Validate(string source, string ext)
		{
			if (ext == ".xsd")
			{
				XmlSchemaSet set = new XmlSchemaSet();
				using (XmlReader r = XmlReader.Create(source))
					set.Add(null, r);
				set.Compile();
				log.WriteLine("cbl2xml: schema " + source + " is valid");
				return;
			}
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.ValidationType = ValidationType.Schema;
			settings.ValidationFlags |= XmlSchemaValidationFlags.ProcessSchemaLocation;
			settings.ValidationEventHandler += delegate(object sender, ValidationEventArgs e) {
				if (e.Severity == XmlSeverityType.Error)
					throw new ApplicationException("line " + e.Exception.LineNumber + ": " + e.Message);
			};
			using (XmlReader r = XmlReader.Create(source, settings))
				while (r.Read()) {}
			log.WriteLine("cbl2xml: document " + source + " is valid");
		}
	}
}
