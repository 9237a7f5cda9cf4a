// Stand-in for the development environment's text editor (EnvDTE.Document, TextSelection, EditPoint,
// UndoContext): File > New and File > Open show a document (a .cbl) as a tab holding a text box; the
// active tab is ActiveDocument. An edit point is a character offset into the text (lines end at '\n').
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EnvDTE;

namespace VSHost
{
	public class HostEditor
	{
		private Host host;
		private TabControl tabs = new TabControl();
		private int untitled = 0;

		public HostEditor(Host host)
		{
			this.host = host;
			tabs.Dock = DockStyle.Fill;
		}

		public TabControl Tabs { get { return tabs; } }

		/// <summary>The document of the selected tab, or null when none is open.</summary>
		public HostDocument Active { get { return tabs.SelectedTab == null ? null : (HostDocument) tabs.SelectedTab.Tag; } }

		public HostDocument New()
		{
			untitled++;
			return Add(Path.GetFullPath("Untitled" + untitled + ".cbl"), "");
		}

		public HostDocument Open(string fileName)
		{
			return Add(Path.GetFullPath(fileName), File.ReadAllText(fileName));
		}

		private HostDocument Add(string fileName, string text)
		{
			TextBox box = new TextBox();
			box.Multiline = true;
			box.WordWrap = false;
			box.AcceptsTab = true;
			box.HideSelection = false;
			box.ScrollBars = ScrollBars.Both;
			box.Font = new Font(FontFamily.GenericMonospace, 10);
			box.Dock = DockStyle.Fill;
			box.Text = text;
			TabPage page = new TabPage(Path.GetFileName(fileName));
			page.Controls.Add(box);
			HostDocument doc = new HostDocument(host, fileName, box);
			page.Tag = doc;
			tabs.TabPages.Add(page);
			tabs.SelectedTab = page;
			return doc;
		}

		/// <summary>The File menu: New, Open... (of a .cbl).</summary>
		public ToolStripMenuItem Menu()
		{
			ToolStripMenuItem file = new ToolStripMenuItem("File");
			ToolStripMenuItem newItem = new ToolStripMenuItem("New");
			newItem.Click += delegate { New(); };
			ToolStripMenuItem open = new ToolStripMenuItem("Open...");
			open.Click += delegate {
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.Filter = "COBOL source (*.cbl)|*.cbl|All files (*.*)|*.*";
				if (dlg.ShowDialog() == DialogResult.OK)
					Open(dlg.FileName);
			};
			file.DropDownItems.Add(newItem);
			file.DropDownItems.Add(open);
			return file;
		}
	}

	public class HostDocument : Document
	{
		private Host host;
		private string fileName;
		private TextBox box;

		public HostDocument(Host host, string fileName, TextBox box)
		{
			this.host = host;
			this.fileName = fileName;
			this.box = box;
		}

		public TextBox Box { get { return box; } }
		public object Selection { get { return new HostTextSelection(this); } }
		public DTE DTE { get { return host; } }

		// Members nothing calls.
		public string Kind { get { throw new NotImplementedException(); } }
		public Documents Collection { get { throw new NotImplementedException(); } }
		public Window ActiveWindow { get { throw new NotImplementedException(); } }
		public string FullName { get { throw new NotImplementedException(); } }
		public string Name { get { throw new NotImplementedException(); } }
		public string Path { get { throw new NotImplementedException(); } }
		public bool ReadOnly { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public bool Saved { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public Windows Windows { get { throw new NotImplementedException(); } }
		public ProjectItem ProjectItem { get { throw new NotImplementedException(); } }
		public object ExtenderNames { get { throw new NotImplementedException(); } }
		public string ExtenderCATID { get { throw new NotImplementedException(); } }
		public int IndentSize { get { throw new NotImplementedException(); } }
		public string Language { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public int TabSize { get { throw new NotImplementedException(); } }
		public string Type { get { throw new NotImplementedException(); } }
		public void Activate() { throw new NotImplementedException(); }
		public void Close(vsSaveChanges Save) { throw new NotImplementedException(); }
		public Window NewWindow() { throw new NotImplementedException(); }
		public bool Redo() { throw new NotImplementedException(); }
		public bool Undo() { throw new NotImplementedException(); }
		public vsSaveStatus Save(string FileName) { throw new NotImplementedException(); }
		public object Object(string ModelKind) { throw new NotImplementedException(); }
		public object get_Extender(string ExtenderName) { throw new NotImplementedException(); }
		public void PrintOut() { throw new NotImplementedException(); }
		public void ClearBookmarks() { throw new NotImplementedException(); }
		public bool MarkText(string Pattern, int Flags) { throw new NotImplementedException(); }
		public bool ReplaceText(string FindText, string ReplaceText, int Flags) { throw new NotImplementedException(); }
	}

	public class HostTextSelection : TextSelection
	{
		private HostDocument doc;

		public HostTextSelection(HostDocument doc)
		{
			this.doc = doc;
		}

		public VirtualPoint TopPoint { get { return new HostEditPoint(doc, doc.Box.SelectionStart); } }
		public VirtualPoint BottomPoint { get { return new HostEditPoint(doc, doc.Box.SelectionStart + doc.Box.SelectionLength); } }
		public bool IsEmpty { get { return doc.Box.SelectionLength == 0; } }
		public DTE DTE { get { return doc.DTE; } }

		// Members nothing calls.
		public TextDocument Parent { get { throw new NotImplementedException(); } }
		public VirtualPoint AnchorPoint { get { throw new NotImplementedException(); } }
		public VirtualPoint ActivePoint { get { throw new NotImplementedException(); } }
		public int AnchorColumn { get { throw new NotImplementedException(); } }
		public int BottomLine { get { throw new NotImplementedException(); } }
		public int CurrentColumn { get { throw new NotImplementedException(); } }
		public int CurrentLine { get { throw new NotImplementedException(); } }
		public bool IsActiveEndGreater { get { throw new NotImplementedException(); } }
		public string Text { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public int TopLine { get { throw new NotImplementedException(); } }
		public TextPane TextPane { get { throw new NotImplementedException(); } }
		public vsSelectionMode Mode { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public TextRanges TextRanges { get { throw new NotImplementedException(); } }
		public void ChangeCase(vsCaseOptions How) { throw new NotImplementedException(); }
		public void CharLeft(bool Extend, int Count) { throw new NotImplementedException(); }
		public void CharRight(bool Extend, int Count) { throw new NotImplementedException(); }
		public void ClearBookmark() { throw new NotImplementedException(); }
		public void Collapse() { throw new NotImplementedException(); }
		public void OutlineSection() { throw new NotImplementedException(); }
		public void Copy() { throw new NotImplementedException(); }
		public void Cut() { throw new NotImplementedException(); }
		public void Paste() { throw new NotImplementedException(); }
		public void Delete(int Count) { throw new NotImplementedException(); }
		public void DeleteLeft(int Count) { throw new NotImplementedException(); }
		public void DeleteWhitespace(vsWhitespaceOptions Direction) { throw new NotImplementedException(); }
		public void EndOfLine(bool Extend) { throw new NotImplementedException(); }
		public void StartOfLine(vsStartOfLineOptions Where, bool Extend) { throw new NotImplementedException(); }
		public void EndOfDocument(bool Extend) { throw new NotImplementedException(); }
		public void StartOfDocument(bool Extend) { throw new NotImplementedException(); }
		public bool FindPattern(string Pattern, int vsFindOptionsValue, ref TextRanges Tags) { throw new NotImplementedException(); }
		public bool ReplacePattern(string Pattern, string Replace, int vsFindOptionsValue, ref TextRanges Tags) { throw new NotImplementedException(); }
		public bool FindText(string Pattern, int vsFindOptionsValue) { throw new NotImplementedException(); }
		public bool ReplaceText(string Pattern, string Replace, int vsFindOptionsValue) { throw new NotImplementedException(); }
		public void GotoLine(int Line, bool Select) { throw new NotImplementedException(); }
		public void Indent(int Count) { throw new NotImplementedException(); }
		public void Unindent(int Count) { throw new NotImplementedException(); }
		public void Insert(string Text, int vsInsertFlagsCollapseToEndValue) { throw new NotImplementedException(); }
		public void InsertFromFile(string File) { throw new NotImplementedException(); }
		public void LineDown(bool Extend, int Count) { throw new NotImplementedException(); }
		public void LineUp(bool Extend, int Count) { throw new NotImplementedException(); }
		public void MoveToPoint(TextPoint Point, bool Extend) { throw new NotImplementedException(); }
		public void MoveToLineAndOffset(int Line, int Offset, bool Extend) { throw new NotImplementedException(); }
		public void MoveToAbsoluteOffset(int Offset, bool Extend) { throw new NotImplementedException(); }
		public void NewLine(int Count) { throw new NotImplementedException(); }
		public void SetBookmark() { throw new NotImplementedException(); }
		public bool NextBookmark() { throw new NotImplementedException(); }
		public bool PreviousBookmark() { throw new NotImplementedException(); }
		public void PadToColumn(int Column) { throw new NotImplementedException(); }
		public void SmartFormat() { throw new NotImplementedException(); }
		public void SelectAll() { throw new NotImplementedException(); }
		public void SelectLine() { throw new NotImplementedException(); }
		public void SwapAnchor() { throw new NotImplementedException(); }
		public void Tabify() { throw new NotImplementedException(); }
		public void Untabify() { throw new NotImplementedException(); }
		public void WordLeft(bool Extend, int Count) { throw new NotImplementedException(); }
		public void WordRight(bool Extend, int Count) { throw new NotImplementedException(); }
		public void Backspace(int Count) { throw new NotImplementedException(); }
		public void Cancel() { throw new NotImplementedException(); }
		public void DestructiveInsert(string Text) { throw new NotImplementedException(); }
		public void MoveTo(int Line, int Column, bool Extend) { throw new NotImplementedException(); }
		public void MoveToDisplayColumn(int Line, int Column, bool Extend) { throw new NotImplementedException(); }
		public void PageUp(bool Extend, int Count) { throw new NotImplementedException(); }
		public void PageDown(bool Extend, int Count) { throw new NotImplementedException(); }
	}

	/// <summary>A point in a document's text; it moves past the text it inserts.</summary>
	public class HostEditPoint : EditPoint, VirtualPoint
	{
		private HostDocument doc;
		private int offset;

		public HostEditPoint(HostDocument doc, int offset)
		{
			this.doc = doc;
			this.offset = offset;
		}

		public int Offset { get { return offset; } }

		public EditPoint CreateEditPoint()
		{
			return new HostEditPoint(doc, offset);
		}

		/// <summary>Deletes up to another point, or a count of characters (backwards when negative).</summary>
		public void Delete(object PointOrCount)
		{
			// Only another HostEditPoint is taken as a point; any other object must be an int
			// count or the cast throws, whereas Visual Studio accepts any TextPoint here.
			int end = PointOrCount is HostEditPoint ? ((HostEditPoint) PointOrCount).offset : offset + (int) PointOrCount;
			int start = Math.Min(offset, end);
			// Replacing the whole Text and then calling Select moves the text box caret to the
			// point; in Visual Studio, editing through an edit point leaves the user's selection
			// where it was.
			doc.Box.Text = doc.Box.Text.Remove(start, Math.Abs(end - offset));
			offset = start;
			doc.Box.Select(offset, 0);
		}

		/// <summary>Inserts spaces up to the 1-based column when the point lies before it.</summary>
		public void PadToColumn(int Column)
		{
			int lineStart = offset == 0 ? 0 : doc.Box.Text.LastIndexOf('\n', offset - 1) + 1;
			int column = offset - lineStart + 1;
			if (column < Column)
				Insert(new string(' ', Column - column));
		}

		public void Insert(string Text)
		{
			// As in Delete, the text box caret follows the point here, which Visual Studio's
			// EditPoint.Insert does not do.
			doc.Box.Text = doc.Box.Text.Insert(offset, Text);
			offset += Text.Length;
			doc.Box.Select(offset, 0);
		}

		public DTE DTE { get { return doc.DTE; } }

		// Members nothing calls.
		public TextDocument Parent { get { throw new NotImplementedException(); } }
		public int Line { get { throw new NotImplementedException(); } }
		public int LineCharOffset { get { throw new NotImplementedException(); } }
		public int AbsoluteCharOffset { get { throw new NotImplementedException(); } }
		public int DisplayColumn { get { throw new NotImplementedException(); } }
		public bool AtEndOfDocument { get { throw new NotImplementedException(); } }
		public bool AtStartOfDocument { get { throw new NotImplementedException(); } }
		public bool AtEndOfLine { get { throw new NotImplementedException(); } }
		public bool AtStartOfLine { get { throw new NotImplementedException(); } }
		public int LineLength { get { throw new NotImplementedException(); } }
		public bool EqualTo(TextPoint Point) { throw new NotImplementedException(); }
		public bool LessThan(TextPoint Point) { throw new NotImplementedException(); }
		public bool GreaterThan(TextPoint Point) { throw new NotImplementedException(); }
		public bool TryToShow(vsPaneShowHow How, object PointOrCount) { throw new NotImplementedException(); }
		public CodeElement get_CodeElement(vsCMElement Scope) { throw new NotImplementedException(); }
		public void CharLeft(int Count) { throw new NotImplementedException(); }
		public void CharRight(int Count) { throw new NotImplementedException(); }
		public void EndOfLine() { throw new NotImplementedException(); }
		public void StartOfLine() { throw new NotImplementedException(); }
		public void EndOfDocument() { throw new NotImplementedException(); }
		public void StartOfDocument() { throw new NotImplementedException(); }
		public void WordLeft(int Count) { throw new NotImplementedException(); }
		public void WordRight(int Count) { throw new NotImplementedException(); }
		public void LineUp(int Count) { throw new NotImplementedException(); }
		public void LineDown(int Count) { throw new NotImplementedException(); }
		public void MoveToPoint(TextPoint Point) { throw new NotImplementedException(); }
		public void MoveToLineAndOffset(int Line, int Offset) { throw new NotImplementedException(); }
		public void MoveToAbsoluteOffset(int Offset) { throw new NotImplementedException(); }
		public void SetBookmark() { throw new NotImplementedException(); }
		public void ClearBookmark() { throw new NotImplementedException(); }
		public bool NextBookmark() { throw new NotImplementedException(); }
		public bool PreviousBookmark() { throw new NotImplementedException(); }
		public void InsertFromFile(string File) { throw new NotImplementedException(); }
		public string GetText(object PointOrCount) { throw new NotImplementedException(); }
		public string GetLines(int Start, int ExclusiveEnd) { throw new NotImplementedException(); }
		public void Copy(object PointOrCount, bool Append) { throw new NotImplementedException(); }
		public void Cut(object PointOrCount, bool Append) { throw new NotImplementedException(); }
		public void Paste() { throw new NotImplementedException(); }
		public bool ReadOnly(object PointOrCount) { throw new NotImplementedException(); }
		public bool FindPattern(string Pattern, int vsFindOptionsValue, ref EditPoint EndPoint, ref TextRanges Tags) { throw new NotImplementedException(); }
		public bool ReplacePattern(TextPoint Point, string Pattern, string Replace, int vsFindOptionsValue, ref TextRanges Tags) { throw new NotImplementedException(); }
		public void Indent(TextPoint Point, int Count) { throw new NotImplementedException(); }
		public void Unindent(TextPoint Point, int Count) { throw new NotImplementedException(); }
		public void SmartFormat(TextPoint Point) { throw new NotImplementedException(); }
		public void OutlineSection(object PointOrCount) { throw new NotImplementedException(); }
		public void ReplaceText(object PointOrCount, string Text, int Flags) { throw new NotImplementedException(); }
		public void ChangeCase(object PointOrCount, vsCaseOptions How) { throw new NotImplementedException(); }
		public void DeleteWhitespace(vsWhitespaceOptions Direction) { throw new NotImplementedException(); }
		public int VirtualCharOffset { get { throw new NotImplementedException(); } }
		public int VirtualDisplayColumn { get { throw new NotImplementedException(); } }
	}

	/// <summary>The host's undo context: open between Open and Close.</summary>
	public class HostUndoContext : UndoContext
	{
		private Host host;
		private bool open;

		public HostUndoContext(Host host)
		{
			this.host = host;
		}

		public bool IsOpen { get { return open; } }
		/// <summary>
		/// Name and Strict are ignored, and Open and Close only set and clear the flag, so edits
		/// made between them are not gathered into one undo unit as Visual Studio gathers them.
		/// </summary>
		public void Open(string Name, bool Strict)
		{
			if (open)
				throw new InvalidOperationException("An undo context is already open");
			open = true;
		}
		public void Close()
		{
			open = false;
		}
		public DTE DTE { get { return host; } }
		public DTE Parent { get { return host; } }

		// Members nothing calls.
		public bool IsStrict { get { throw new NotImplementedException(); } }
		public bool IsAborted { get { throw new NotImplementedException(); } }
		public void SetAborted() { throw new NotImplementedException(); }
	}
}
