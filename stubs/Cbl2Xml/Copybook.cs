// Part of the cbl2xml stand-in: the data items of a COBOL record, read from a copybook or an XML
// schema, and written as a schema, a copybook or a name map.
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;

namespace Cbl2Xml
{
	public class Item
	{
		public int Level;
		public string Name;
		public string Pic;
		public string Usage;
		public int Occurs;
		public ArrayList Children = new ArrayList();

		public string XmlName { get { return Name.ToLowerInvariant(); } }
	}

	public class Copybook
	{
		const string XS = "http://www.w3.org/2001/XMLSchema";

		/// <summary>Reads the level 01-49 and 77 items (FILLER, 66/88 and REDEFINES items are left
		/// out) into a tree by level number.</summary>
		public static ArrayList Parse(string text)
		{
			StringBuilder code = new StringBuilder();
			foreach (string raw in text.Replace("\r", "").Split('\n'))
			{
				string line = raw;
				if (line.Length > 6 && Regex.IsMatch(line.Substring(0, 6), "^[0-9 ]{6}$"))
				{
					if (line[6] == '*' || line[6] == '/')
						continue;
					line = line.Substring(7, Math.Min(65, line.Length - 7));
				}
				int c = line.IndexOf("*>");
				code.Append(c >= 0 ? line.Substring(0, c) : line).Append(' ');
			}
			ArrayList roots = new ArrayList();
			Stack open = new Stack();
			int skipBelow = 0;
			foreach (string stmt in Statements(code.ToString()))
			{
				string[] t = Tokens(stmt);
				int level;
				if (t.Length == 0 || !int.TryParse(t[0], out level))
					throw new ApplicationException("Not a data description: " + stmt.Trim());
				if (level == 66 || level == 88)
					continue;
				if (skipBelow != 0 && level > skipBelow)
					continue;
				skipBelow = 0;
				Item item = new Item();
				item.Level = level == 77 ? 1 : level;
				item.Name = t.Length > 1 && !IsClause(t[1]) ? t[1].ToUpperInvariant() : "FILLER";
				bool skip = item.Name == "FILLER";
				for (int i = 1; i < t.Length; i++)
				{
					string w = t[i].ToUpperInvariant();
					if ((w == "PIC" || w == "PICTURE") && i + 1 < t.Length)
						item.Pic = t[i + 1].ToUpperInvariant() == "IS" ? t[i += 2] : t[++i];
					else if (w == "OCCURS" && i + 1 < t.Length)
						item.Occurs = int.Parse(t[++i]);
					else if (w == "REDEFINES")
						skip = true;
					else if (w.StartsWith("COMP") || w == "BINARY" || w == "PACKED-DECIMAL" || w == "DISPLAY")
						item.Usage = w;
				}
				while (open.Count > 0 && ((Item) open.Peek()).Level >= item.Level)
					open.Pop();
				if (skip)
				{
					skipBelow = item.Level;
					continue;
				}
				if (open.Count == 0)
					roots.Add(item);
				else
					((Item) open.Peek()).Children.Add(item);
				open.Push(item);
			}
			return roots;
		}

		static bool IsClause(string w)
		{
			w = w.ToUpperInvariant();
			return w == "PIC" || w == "PICTURE" || w == "OCCURS" || w == "VALUE" || w == "REDEFINES" || w.StartsWith("COMP");
		}

		/// <summary>Splits at periods followed by a space, outside quoted literals.</summary>
		static ArrayList Statements(string code)
		{
			ArrayList list = new ArrayList();
			StringBuilder s = new StringBuilder();
			char quote = '\0';
			for (int i = 0; i < code.Length; i++)
			{
				char ch = code[i];
				if (quote != '\0')
				{
					if (ch == quote)
						quote = '\0';
				}
				else if (ch == '"' || ch == '\'')
					quote = ch;
				else if (ch == '.' && (i + 1 == code.Length || char.IsWhiteSpace(code[i + 1])))
				{
					if (s.ToString().Trim().Length > 0)
						list.Add(s.ToString());
					s.Length = 0;
					continue;
				}
				s.Append(ch);
			}
			if (s.ToString().Trim().Length > 0)
				throw new ApplicationException("Missing period after: " + s.ToString().Trim());
			return list;
		}

		static string[] Tokens(string stmt)
		{
			ArrayList list = new ArrayList();
			foreach (Match m in Regex.Matches(stmt, "\"[^\"]*\"|'[^']*'|\\S+"))
				list.Add(m.Value);
			return (string[]) list.ToArray(typeof(string));
		}

		/// <summary>X(3)9(2) -> XXX99.</summary>
		static string Expand(string pic)
		{
			return Regex.Replace(pic.ToUpperInvariant(), @"(.)\((\d+)\)", delegate(Match m) {
				return new string(m.Groups[1].Value[0], int.Parse(m.Groups[2].Value));
			});
		}

		public static string ToSchema(ArrayList items)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement schema = doc.CreateElement("xs", "schema", XS);
			schema.SetAttribute("elementFormDefault", "qualified");
			doc.AppendChild(schema);
			foreach (Item item in items)
				schema.AppendChild(SchemaElement(doc, item, true));
			return Xml(doc);
		}

		static XmlElement SchemaElement(XmlDocument doc, Item item, bool top)
		{
			XmlElement e = doc.CreateElement("xs", "element", XS);
			e.SetAttribute("name", item.XmlName);
			if (item.Occurs > 0)
			{
				e.SetAttribute("minOccurs", "0");
				e.SetAttribute("maxOccurs", item.Occurs.ToString());
			}
			if (item.Children.Count > 0)
			{
				XmlElement seq = doc.CreateElement("xs", "sequence", XS);
				e.AppendChild(doc.CreateElement("xs", "complexType", XS)).AppendChild(seq);
				foreach (Item child in item.Children)
					seq.AppendChild(SchemaElement(doc, child, false));
				return e;
			}
			string pic = Expand(item.Pic == null ? "X" : item.Pic);
			XmlElement r = doc.CreateElement("xs", "restriction", XS);
			e.AppendChild(doc.CreateElement("xs", "simpleType", XS)).AppendChild(r);
			Match num = Regex.Match(pic, @"^(S?)(9*)(?:V(9*))?$");
			if (num.Success)
			{
				int frac = num.Groups[3].Value.Length;
				r.SetAttribute("base", "xs:decimal");
				Facet(doc, r, "totalDigits", num.Groups[2].Value.Length + frac);
				Facet(doc, r, "fractionDigits", frac);
				if (num.Groups[1].Value == "")
					Facet(doc, r, "minInclusive", 0);
			}
			else
			{
				r.SetAttribute("base", "xs:string");
				Facet(doc, r, "maxLength", pic.Replace("S", "").Replace("V", "").Length);
			}
			return e;
		}

		static void Facet(XmlDocument doc, XmlElement r, string name, int value)
		{
			XmlElement f = doc.CreateElement("xs", name, XS);
			f.SetAttribute("value", value.ToString());
			r.AppendChild(f);
		}

		/// <summary>The items of a schema's global elements (the inverse of ToSchema).</summary>
		public static ArrayList FromSchema(string path)
		{
			XmlSchemaSet set = new XmlSchemaSet();
			using (XmlReader rd = XmlReader.Create(path))
				set.Add(null, rd);
			set.Compile();
			ArrayList items = new ArrayList();
			foreach (XmlSchema s in set.Schemas())
				foreach (XmlSchemaElement e in s.Elements.Values)
					items.Add(FromElement(e, 1));
			if (items.Count == 0)
				throw new ApplicationException("No elements in " + path);
			return items;
		}

		static Item FromElement(XmlSchemaElement e, int level)
		{
			Item item = new Item();
			item.Level = level;
			item.Name = e.QualifiedName.Name.ToUpperInvariant();
			if (e.MaxOccurs > 1)
				item.Occurs = e.MaxOccurs == decimal.MaxValue ? 10 : (int) e.MaxOccurs;
			XmlSchemaComplexType ct = e.ElementSchemaType as XmlSchemaComplexType;
			if (ct != null)
			{
				XmlSchemaSequence seq = ct.ContentTypeParticle as XmlSchemaSequence;
				if (seq != null)
					foreach (XmlSchemaObject o in seq.Items)
						if (o is XmlSchemaElement)
							item.Children.Add(FromElement((XmlSchemaElement) o, level == 1 ? 5 : level + 5));
				return item;
			}
			int length = 0, total = 0, frac = 0;
			bool signed = true;
			XmlSchemaSimpleType st = e.ElementSchemaType as XmlSchemaSimpleType;
			for (; st != null; st = st.BaseXmlSchemaType as XmlSchemaSimpleType)
			{
				XmlSchemaSimpleTypeRestriction r = st.Content as XmlSchemaSimpleTypeRestriction;
				if (r == null)
					continue;
				foreach (XmlSchemaFacet f in r.Facets)
				{
					int v;
					int.TryParse(f.Value, out v);
					if (f is XmlSchemaMaxLengthFacet || f is XmlSchemaLengthFacet) { if (length == 0) length = v; }
					else if (f is XmlSchemaTotalDigitsFacet) { if (total == 0) total = v; }
					else if (f is XmlSchemaFractionDigitsFacet) frac = Math.Max(frac, v);
					else if (f is XmlSchemaMinInclusiveFacet && f.Value.Trim() == "0") signed = false;
				}
			}
			XmlTypeCode code = e.ElementSchemaType == null ? XmlTypeCode.String : e.ElementSchemaType.TypeCode;
			bool numeric = code >= XmlTypeCode.Decimal && code <= XmlTypeCode.PositiveInteger;
			if (numeric)
			{
				if (total == 0)
					total = 9 + frac;
				item.Pic = (signed ? "S" : "") + "9(" + (total - frac) + ")" + (frac > 0 ? "V9(" + frac + ")" : "");
			}
			else
				item.Pic = "X(" + (length == 0 ? 80 : length) + ")";
			return item;
		}

		/// <summary>The record as a copybook whose names carry the prefix, each item mapped to its
		/// XML element; with countIn every OCCURS item counts its occurrences in an item before it.</summary>
		public static string Write(ArrayList items, string prefix, bool countIn)
		{
			StringBuilder sb = new StringBuilder();
			foreach (Item item in items)
				WriteItem(sb, item, prefix, countIn, 7);
			return sb.ToString();
		}

		static void WriteItem(StringBuilder sb, Item item, string prefix, bool countIn, int indent)
		{
			string pad = new string(' ', indent);
			string name = prefix + item.Name;
			string line = pad + item.Level.ToString("00") + " " + name;
			if (item.Occurs > 0)
			{
				if (countIn)
				{
					sb.Append(pad + item.Level.ToString("00") + " " + name + "-COUNT PIC 9(4) COMP-5.\n");
					line += "\n" + pad + "    OCCURS " + item.Occurs + " COUNT IN " + name + "-COUNT";
				}
				else
					line += "\n" + pad + "    OCCURS " + item.Occurs;
			}
			if (item.Pic != null)
				line += " PIC " + item.Pic;
			if (item.Usage != null)
				line += " " + item.Usage;
			sb.Append(line + "\n" + pad + "    IDENTIFIED BY \"" + item.XmlName + "\".\n");
			foreach (Item child in item.Children)
				WriteItem(sb, child, prefix, countIn, indent + 3);
		}

		/// <summary>The map of COBOL names to XML element names.</summary>
		public static string ToMap(ArrayList items, string prefix)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement map = doc.CreateElement("map", Program.MapNamespace);
			doc.AppendChild(map);
			AddMap(doc, map, items, prefix);
			return Xml(doc);
		}

		static void AddMap(XmlDocument doc, XmlElement parent, ArrayList items, string prefix)
		{
			foreach (Item item in items)
			{
				XmlElement e = doc.CreateElement("item", Program.MapNamespace);
				e.SetAttribute("cobol", prefix + item.Name);
				e.SetAttribute("xml", item.XmlName);
				parent.AppendChild(e);
				AddMap(doc, e, item.Children, prefix);
			}
		}

		static string Xml(XmlDocument doc)
		{
			MemoryStream ms = new MemoryStream();
			XmlWriterSettings s = new XmlWriterSettings();
			s.Indent = true;
			s.Encoding = new UTF8Encoding(false);
			using (XmlWriter w = XmlWriter.Create(ms, s))
				doc.Save(w);
			return Encoding.UTF8.GetString(ms.ToArray()) + "\n";
		}
	}
}
