// Stand-in for the COBOL compiler (cobol.exe). It compiles nothing: it reads what the dictionary
// needs from a .cbl source and writes <COBIDY folder>/<source name>.idy in its own text format,
// which the dictionary stand-in (stubs/CobolRuntime/CdiDictionary.cs) serves to CCobScanner.
//   cobol.exe <file.cbl> [directives] COBIDY"<folder>" [SOURCEFORMAT"FREE"] ANIM NOINT NOOBJ;
// Copybooks are looked up beside the source, then in the folders of the COBCPY variable.
// A source is a program (PROGRAM-ID) or a class (CLASS-ID, its methods and delegates); the .idy
// names the program or class.
using System;
using System.Collections;
using System.IO;
using System.Text;

/// <summary>
/// Turns a COBOL source into a plain-text .idy without compiling it. Main reads the directives,
/// then ReadSource drops sequence and comment areas, joins continuation lines and hands each line
/// to Tokenize; Add swaps each COPY statement for the copybook's tokens. Compile then walks that
/// token list with one shared cursor, pos. DataEntry records data items, and ProcedureDivision,
/// CallSite and SetStatement resolve names against the items already recorded. Lengths derives each
/// item's type and length. The .idy holds a header, every ITEM line, and then the PD, RETURNING,
/// CALL and PARM lines gathered while walking.
/// </summary>
class Token
{
    public string Text;
    public bool Literal;
    public string File;
    public int Line;
    public string Upper { get { return Literal ? "" : Text.ToUpperInvariant(); } }
}

class CompileError : Exception
{
    public CompileError(Token t, string message) : base(t == null ? message : t.File + "(" + t.Line + "): error: " + message) { }
}

class Item
{
    public int Id, Level, Parent, Occurs = 1, Length, Type;
    public string Name, Picture, Usage;
    public bool Redefines, HasChildren, Hidden;
}

class CobolCompiler
{
    // Type codes are those of the dictionary (QuabeVex.Interop.DB.COBOL_TYPE).
    const int NUMERIC_DISPLAY = 0, COMP = 1, COMP_5 = 2, COMP_X = 3, POINTER = 4, PROCEDURE_POINTER = 6, INDEX = 7;
    const int ALPHANUMERIC = 8, ALPHABETIC = 10, EDITED_NUMERIC = 12, COMP_3 = 18, GROUP = 20, OBJECT_REFERENCE = 22;
    const int BY_REFERENCE = 0, BY_CONTENT = 1, BY_VALUE = 2, RETURNING = 3;

    bool free;
    int width = 65;
    ArrayList tokens = new ArrayList();
    int pos;
    ArrayList items = new ArrayList();
    Hashtable classes = new Hashtable();
    ArrayList conventions = new ArrayList();
    StringBuilder idy = new StringBuilder();

    static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.Error.WriteLine("usage: cobol <file.cbl> [directives] COBIDY\"<folder>\" ANIM NOINT NOOBJ;");
            return 2;
        }
        string source = args[0].Trim('"');
        string folder = null;
        CobolCompiler c = new CobolCompiler();
        // Only COBIDY and SOURCEFORMAT are read here, so ANIM, NOINT, NOOBJ and every other
        // directive are accepted and change nothing, whereas a real compiler acts on the
        // directives it is given.
        for (int i = 1; i < args.Length; i++)
        {
            string a = args[i].TrimEnd(';');
            string upper = a.ToUpperInvariant();
            if (upper.StartsWith("COBIDY"))
                folder = a.Substring(6).Trim('"', '(', ')', '\'');
            else if (upper.StartsWith("SOURCEFORMAT"))
                c.free = upper.Contains("FREE");
        }
        try
        {
            if (!File.Exists(source))
                throw new CompileError(null, "source file not found: " + source);
            c.ReadSource(source, 0);
            string name = c.Compile(source);
            if (folder == null || folder == "")
                folder = Path.GetDirectoryName(Path.GetFullPath(source));
            Directory.CreateDirectory(folder);
            string output = Path.Combine(folder, Path.GetFileNameWithoutExtension(source) + ".idy");
            File.WriteAllText(output, c.idy.ToString());
            Console.WriteLine("cobol: " + name + ": " + output);
            return 0;
        }
        catch (CompileError e)
        {
            Console.Error.WriteLine(e.Message);
            return 1;
        }
    }

    // Source lines: comments and sequence areas dropped, continuation lines joined, COPY expanded.
    void ReadSource(string path, int depth)
    {
        string[] lines = File.ReadAllLines(path);
        ArrayList text = new ArrayList();
        ArrayList numbers = new ArrayList();
        for (int n = 0; n < lines.Length; n++)
        {
            string line = lines[n];
            if (line.IndexOf('\t') >= 0)
                line = Tabs(line);
            string trimmed = line.Trim();
            if (trimmed.StartsWith("$SET", StringComparison.OrdinalIgnoreCase) || (!free && line.Length > 6 && line[6] == '$'))
            {
                if (trimmed.ToUpperInvariant().Contains("SOURCEFORMAT"))
                {
                    free = trimmed.ToUpperInvariant().Contains("FREE");
                    width = trimmed.ToUpperInvariant().Contains("VARIABLE") ? 243 : 65;
                }
                continue;
            }
            if (!free)
            {
                if (line.Length <= 7 || "*/Dd".IndexOf(line[6]) >= 0)
                    continue;
                bool continued = line[6] == '-';
                line = line.Substring(7, Math.Min(width, line.Length - 7));
                if (continued && text.Count > 0)
                {
                    string previous = (string)text[text.Count - 1];
                    string rest = line.TrimStart();
                    // A continued literal goes on after the quote that opens the continuation.
                    if (QuoteOpen(previous) && rest.Length > 0 && (rest[0] == '"' || rest[0] == '\''))
                        text[text.Count - 1] = previous + rest.Substring(1);
                    else
                        text[text.Count - 1] = previous.TrimEnd() + " " + rest;
                    continue;
                }
            }
            int comment = CommentStart(line);
            text.Add(comment >= 0 ? line.Substring(0, comment) : line);
            numbers.Add(n + 1);
        }
        for (int i = 0; i < text.Count; i++)
            Tokenize((string)text[i], path, (int)numbers[i], depth);
    }

    // Tab stops every 8 columns.
    static string Tabs(string s)
    {
        StringBuilder b = new StringBuilder();
        foreach (char ch in s)
            if (ch == '\t')
                b.Append(' ', 8 - b.Length % 8);
            else
                b.Append(ch);
        return b.ToString();
    }

    static bool QuoteOpen(string s)
    {
        char open = '\0';
        foreach (char ch in s)
        {
            if (open == '\0' && (ch == '"' || ch == '\''))
                open = ch;
            else if (ch == open)
                open = '\0';
        }
        return open != '\0';
    }

    static int CommentStart(string s)
    {
        char open = '\0';
        for (int i = 0; i < s.Length; i++)
        {
            if (open == '\0' && (s[i] == '"' || s[i] == '\''))
                open = s[i];
            else if (s[i] == open)
                open = '\0';
            else if (open == '\0' && s[i] == '*' && i + 1 < s.Length && s[i + 1] == '>')
                return i;
        }
        return -1;
    }

    void Tokenize(string line, string file, int number, int depth)
    {
        int i = 0;
        while (i < line.Length)
        {
            char ch = line[i];
            if (char.IsWhiteSpace(ch) || ((ch == ',' || ch == ';') && (i + 1 == line.Length || line[i + 1] == ' ')))
            {
                i++;
                continue;
            }
            Token t = new Token { File = file, Line = number };
            if (ch == '"' || ch == '\'')
            {
                int end = line.IndexOf(ch, i + 1);
                if (end < 0)
                    throw new CompileError(t, "literal not closed");
                t.Text = line.Substring(i + 1, end - i - 1);
                t.Literal = true;
                i = end + 1;
            }
            else
            {
                int start = i;
                while (i < line.Length && !char.IsWhiteSpace(line[i]) && line[i] != '"' && line[i] != '\'')
                    i++;
                t.Text = line.Substring(start, i - start).TrimEnd(',', ';');
                if (t.Text.Length > 1 && t.Text.EndsWith("."))
                {
                    t.Text = t.Text.Substring(0, t.Text.Length - 1);
                    Add(t, depth);
                    t = new Token { File = file, Line = number, Text = "." };
                }
            }
            Add(t, depth);
        }
    }

    // A COPY statement is replaced by the tokens of its copybook once its period arrives.
    void Add(Token t, int depth)
    {
        int n = tokens.Count;
        if (t.Text == "." && n >= 2 && ((Token)tokens[n - 2]).Upper == "COPY")
        {
            Token member = (Token)tokens[n - 1];
            tokens.RemoveRange(n - 2, 2);
            string path = FindCopybook(member.Text, Path.GetDirectoryName(Path.GetFullPath(t.File)));
            if (path == null)
                throw new CompileError(member, "COPY member not found: " + member.Text);
            if (depth > 20)
                throw new CompileError(member, "COPY nested too deep: " + member.Text);
            ReadSource(path, depth + 1);
            return;
        }
        tokens.Add(t);
    }

    static string FindCopybook(string name, string sourceDir)
    {
        ArrayList dirs = new ArrayList();
        dirs.Add(sourceDir);
        string cobcpy = Environment.GetEnvironmentVariable("COBCPY");
        if (cobcpy != null)
            dirs.AddRange(cobcpy.Split(new char[] { ';', Path.PathSeparator }, StringSplitOptions.RemoveEmptyEntries));
        foreach (string dir in dirs)
            foreach (string ext in new string[] { "", ".cpy", ".CPY", ".cbl", ".CBL" })
                foreach (string n in new string[] { name, name.ToLowerInvariant(), name.ToUpperInvariant() })
                    if (File.Exists(Path.Combine(dir, n + ext)))
                        return Path.Combine(dir, n + ext);
        return null;
    }

    Token Peek(int ahead = 0) { return pos + ahead < tokens.Count ? (Token)tokens[pos + ahead] : null; }
    string PeekUpper(int ahead = 0) { Token t = Peek(ahead); return t == null ? null : t.Upper; }
    Token Next() { return (Token)tokens[pos++]; }

    bool Find(string word)
    {
        while (pos < tokens.Count && Peek().Upper != word)
            pos++;
        return pos < tokens.Count;
    }

    // A program (PROGRAM-ID) or a class (CLASS-ID): a class's methods and delegates each have
    // their own data and procedure division, whose items are out of sight after END METHOD.
    string Compile(string source)
    {
        while (pos < tokens.Count && PeekUpper() != "PROGRAM-ID" && PeekUpper() != "CLASS-ID")
            pos++;
        if (pos >= tokens.Count)
            throw new CompileError(null, source + ": PROGRAM-ID or CLASS-ID missing");
        bool isClass = Next().Upper == "CLASS-ID";
        if (PeekUpper() == ".")
            pos++;
        string program = Next().Text;
        idy.Append("IDY\t1\n");
        idy.Append("PROGRAM\t" + program + "\t" + Path.GetFullPath(source) + "\t" + (free ? "FREE" : "FIXED") + "\n");
        StringBuilder all = idy;
        idy = new StringBuilder();
        bool procedure = false, first = true;
        int scope = 0, evaluates = 0;
        // Procedure statements are checked only at CALL, INVOKE, ENTRY and SET, where names must
        // be declared, and for a WHEN outside EVALUATE or SEARCH. Most other syntax errors still
        // yield a .idy here, where a real compiler would stop with an error.
        while (pos < tokens.Count)
        {
            Token t = Next();
            string word = t.Upper;
            if (word == "METHOD-ID" || word == "DELEGATE-ID")
            {
                scope = items.Count;
                procedure = false;
            }
            else if (word == "END" && (PeekUpper() == "METHOD" || PeekUpper() == "DELEGATE"))
            {
                for (int i = scope; i < items.Count; i++)
                    ((Item)items[i]).Hidden = true;
                procedure = false;
                pos++;
            }
            else if (word == "END" && PeekUpper() == "PROGRAM")
                break;
            else if (word == "PROCEDURE" && PeekUpper() == "DIVISION")
            {
                pos++;
                procedure = true;
                evaluates = 0;
                ProcedureDivision(!isClass && first);
                first = false;
            }
            else if (!procedure)
            {
                if ((word == "CLASS" || word == "DELEGATE") && Peek() != null && !Peek().Literal && PeekUpper() != ".")
                    Repository();
                else if (word == "CLASS" && Peek() != null && Peek().Literal && pos >= 3 && ((Token)tokens[pos - 2]).Upper == "IS")
                    classes[((Token)tokens[pos - 3]).Upper] = Next().Text;
                else if (word == "CALL-CONVENTION")
                {
                    pos++;
                    if (PeekUpper() == "IS")
                        pos++;
                    conventions.Add(Next().Upper);
                }
                else if (word == "FD" || word == "SD")
                    Find(".");
                else if (IsLevel(word) && (pos < 2 || ((Token)tokens[pos - 2]).Text == "."))
                    DataEntry(int.Parse(word));
            }
            else if (word == "CALL" || word == "INVOKE" || word == "ENTRY")
                CallSite(t);
            else if (word == "SET")
                SetStatement();
            else if (word == "EVALUATE" || word == "SEARCH")
                evaluates++;
            else if (word == "END-EVALUATE" || word == "END-SEARCH")
                evaluates--;
            else if (word == ".")
                evaluates = 0;
            else if (word == "WHEN" && evaluates <= 0)
                throw new CompileError(t, "WHEN outside EVALUATE");
        }
        Lengths();
        foreach (Item it in items)
            all.Append("ITEM\t" + it.Id + "\t" + it.Level + "\t" + it.Name + "\t" + it.Parent + "\t" + it.Type + "\t" + it.Length + "\t" + it.Occurs + "\t" + (it.Redefines ? 1 : 0) + "\n");
        idy = all.Append(idy.ToString());
        return program;
    }

    // USING and RETURNING of a procedure division; a program's first one is its entry's prototype.
    void ProcedureDivision(bool prototype)
    {
        ArrayList parms = new ArrayList();
        if (PeekUpper() == "USING")
        {
            pos++;
            parms = Parameters();
        }
        if (prototype)
            foreach (int[] p in parms)
                idy.Append("PD\t" + p[0] + "\t" + p[1] + "\n");
        if (PeekUpper() == "RETURNING")
        {
            pos++;
            int returning = Lookup(Next());
            if (prototype)
                idy.Append("RETURNING\t" + returning + "\n");
        }
    }

    // SET targets TO value: the targets must be data-names (condition-names go TO TRUE/FALSE).
    void SetStatement()
    {
        ArrayList targets = new ArrayList();
        while (Peek() != null && PeekUpper() != "TO" && PeekUpper() != "UP" && PeekUpper() != "DOWN" && PeekUpper() != ".")
            targets.Add(Next());
        if (PeekUpper() != "TO")
            return;
        pos++;
        if (PeekUpper() == "TRUE" || PeekUpper() == "FALSE")
            return;
        foreach (Token target in targets)
            if (target.Upper != "ADDRESS" && target.Upper != "OF")
                Lookup(target);
        if (Peek() != null && Peek().Text.EndsWith("::"))
        {
            pos += 2;
            Arguments();
        }
    }

    // The parenthesized arguments of an inline invocation, object::"method"(arguments).
    ArrayList Arguments()
    {
        ArrayList list = new ArrayList();
        int depth = 0;
        while (Peek() != null && (depth > 0 || Peek().Text.StartsWith("(")))
        {
            Token t = Next();
            if (t.Literal)
                continue;
            depth += t.Text.Split('(').Length - t.Text.Split(')').Length;
            string word = t.Text.Trim('(', ')');
            double number;
            if (word != "" && !word.EndsWith("::") && !double.TryParse(word, out number) && !classes.ContainsKey(word.ToUpperInvariant()))
                list.Add(new int[] { Lookup(new Token { Text = word, File = t.File, Line = t.Line }), BY_REFERENCE });
        }
        return list;
    }

    // CLASS name [AS] "external name" in the REPOSITORY paragraph.
    void Repository()
    {
        string name = Next().Text;
        if (PeekUpper() == "AS")
            pos++;
        classes[name.ToUpperInvariant()] = Peek() != null && Peek().Literal ? Next().Text : name;
    }

    static bool IsLevel(string word)
    {
        int level;
        return word.Length <= 2 && int.TryParse(word, out level) && ((level >= 1 && level <= 49) || level == 66 || level == 77 || level == 78 || level == 88);
    }

    static readonly string[] Clauses = { ".", "PIC", "PICTURE", "USAGE", "OCCURS", "REDEFINES", "VALUE", "VALUES", "COMP", "COMPUTATIONAL", "COMP-3",
        "COMP-4", "COMP-5", "COMP-X", "COMPUTATIONAL-3", "COMPUTATIONAL-4", "COMPUTATIONAL-5", "COMPUTATIONAL-X", "BINARY", "PACKED-DECIMAL",
        "DISPLAY", "POINTER", "PROCEDURE-POINTER", "INDEX", "OBJECT", "SYNC", "SYNCHRONIZED", "JUST", "JUSTIFIED", "BLANK", "SIGN", "EXTERNAL", "GLOBAL" };

    void DataEntry(int level)
    {
        if (level == 66 || level == 78 || level == 88)
        {
            Find(".");
            return;
        }
        Item it = new Item { Id = items.Count + 1, Level = level == 77 ? 1 : level, Name = "FILLER" };
        if (Array.IndexOf(Clauses, PeekUpper()) < 0)
            it.Name = Next().Text;
        while (pos < tokens.Count && PeekUpper() != ".")
        {
            Token t = Next();
            switch (t.Upper)
            {
                case "PIC":
                case "PICTURE":
                    if (PeekUpper() == "IS")
                        pos++;
                    if (PeekUpper() == "." || Peek() == null)
                        throw new CompileError(t, "picture string missing");
                    it.Picture = Next().Text.ToUpperInvariant();
                    break;
                case "OCCURS":
                    int occurs;
                    if (!int.TryParse(Next().Text, out occurs))
                        throw new CompileError(t, "OCCURS needs an integer");
                    if (PeekUpper() == "TO")
                    {
                        pos++;
                        int.TryParse(Next().Text, out occurs);
                    }
                    it.Occurs = occurs;
                    break;
                case "REDEFINES":
                    it.Redefines = true;
                    pos++;
                    break;
                case "OBJECT":
                    it.Usage = "OBJECT";
                    if (PeekUpper() == "REFERENCE")
                        pos++;
                    if (PeekUpper() != null && PeekUpper() != "." && Array.IndexOf(Clauses, PeekUpper()) < 0)
                        pos++;
                    break;
                default:
                    if (Array.IndexOf(Clauses, t.Upper) >= 0 && t.Upper != "USAGE" && t.Upper != "VALUE" && t.Upper != "VALUES")
                        it.Usage = it.Usage ?? UsageOf(t.Upper);
                    break;
            }
        }
        pos++;
        for (int i = items.Count - 1; i >= 0 && level != 1 && level != 77; i--)
        {
            Item up = (Item)items[i];
            if (up.Level < it.Level)
            {
                it.Parent = up.Id;
                up.HasChildren = true;
                it.Usage = it.Usage ?? up.Usage;
                break;
            }
        }
        items.Add(it);
    }

    static string UsageOf(string word)
    {
        switch (word)
        {
            case "COMP": case "COMPUTATIONAL": case "COMP-4": case "COMPUTATIONAL-4": case "BINARY": return "COMP";
            case "COMP-5": case "COMPUTATIONAL-5": return "COMP-5";
            case "COMP-X": case "COMPUTATIONAL-X": return "COMP-X";
            case "COMP-3": case "COMPUTATIONAL-3": case "PACKED-DECIMAL": return "COMP-3";
            case "POINTER": case "PROCEDURE-POINTER": case "INDEX": case "DISPLAY": return word;
        }
        return null;
    }

    // Types and lengths, the groups' from their children (a REDEFINES adds nothing).
    void Lengths()
    {
        for (int i = items.Count - 1; i >= 0; i--)
        {
            Item it = (Item)items[i];
            if (it.HasChildren || (it.Picture == null && (it.Usage == null || it.Usage == "DISPLAY")))
            {
                it.Type = GROUP;
                foreach (Item child in items)
                    if (child.Parent == it.Id && !child.Redefines)
                        it.Length += child.Length * child.Occurs;
                continue;
            }
            int digits = 0, chars = 0;
            bool x = false, a = false, edited = false;
            string pic = it.Picture ?? "";
            for (int p = 0; p < pic.Length; p++)
            {
                char ch = pic[p];
                int repeat = 1;
                if (p + 1 < pic.Length && pic[p + 1] == '(')
                {
                    int close = pic.IndexOf(')', p);
                    repeat = int.Parse(pic.Substring(p + 2, close - p - 2));
                    p = close;
                }
                if (ch == 'S' || ch == 'V' || ch == 'P')
                    continue;
                chars += repeat;
                if (ch == '9') digits += repeat;
                else if (ch == 'X') x = true;
                else if (ch == 'A') a = true;
                else edited = true;
            }
            switch (it.Usage)
            {
                case "OBJECT": it.Type = OBJECT_REFERENCE; it.Length = 4; break;
                case "POINTER": it.Type = POINTER; it.Length = 4; break;
                case "PROCEDURE-POINTER": it.Type = PROCEDURE_POINTER; it.Length = 4; break;
                case "INDEX": it.Type = INDEX; it.Length = 4; break;
                case "COMP-3": it.Type = COMP_3; it.Length = digits / 2 + 1; break;
                case "COMP-X":
                    it.Type = COMP_X;
                    it.Length = x ? chars : 1;
                    while (!x && Math.Pow(256, it.Length) <= Math.Pow(10, digits) - 1)
                        it.Length++;
                    break;
                case "COMP":
                case "COMP-5":
                    it.Type = it.Usage == "COMP" ? COMP : COMP_5;
                    it.Length = x ? chars : digits <= 4 ? 2 : digits <= 9 ? 4 : 8;
                    break;
                default:
                    it.Type = x ? ALPHANUMERIC : a && !edited ? ALPHABETIC : edited ? EDITED_NUMERIC : NUMERIC_DISPLAY;
                    it.Length = chars;
                    break;
            }
        }
    }

    // A data-name (qualifiers and subscripts ignored): the last item of that name, so a LINKAGE
    // item wins over a WORKING-STORAGE one declared before it.
    int Lookup(Token t)
    {
        string name = t.Text;
        if (name.IndexOf('(') > 0)
            name = name.Substring(0, name.IndexOf('('));
        for (int i = items.Count - 1; i >= 0; i--)
            if (!((Item)items[i]).Hidden && string.Compare(((Item)items[i]).Name, name, true) == 0)
                return ((Item)items[i]).Id;
        throw new CompileError(t, "undefined data-name " + t.Text);
    }

    bool IsDataName(Token t)
    {
        if (t == null || t.Literal)
            return false;
        try { Lookup(t); return true; }
        catch (CompileError) { return false; }
    }

    // What may end a USING list: the phrases after it and the statements that can follow.
    static readonly string[] Followers = { ".", "RETURNING", "GIVING", "ON", "NOT", "EXCEPTION", "OVERFLOW", "END-CALL", "END-INVOKE",
        "ACCEPT", "ADD", "CALL", "CANCEL", "CLOSE", "COMPUTE", "CONTINUE", "DELETE", "DISPLAY", "DIVIDE", "ELSE", "END", "END-EVALUATE", "END-IF",
        "END-PERFORM", "ENTRY", "EVALUATE", "EXIT", "GO", "GOBACK", "IF", "INITIALIZE", "INSPECT", "INVOKE", "MOVE", "MULTIPLY", "OPEN",
        "PERFORM", "READ", "RELEASE", "RETURN", "REWRITE", "SEARCH", "SET", "SORT", "START", "STOP", "STRING", "SUBTRACT", "UNSTRING", "WHEN", "WRITE" };

    // USING list: [BY] REFERENCE/CONTENT/VALUE switch the mode; literals and OMITTED are skipped.
    ArrayList Parameters()
    {
        ArrayList list = new ArrayList();
        int mode = BY_REFERENCE;
        while (Peek() != null)
        {
            string word = PeekUpper();
            if (word == "BY")
                pos++;
            else if (word == "REFERENCE") { mode = BY_REFERENCE; pos++; }
            else if (word == "CONTENT") { mode = BY_CONTENT; pos++; }
            else if (word == "VALUE") { mode = BY_VALUE; pos++; }
            else if (word == "OMITTED" || Peek().Literal || word.StartsWith("("))
                pos++;
            else if (word == "OF" || word == "IN")
                pos += 2;
            else if (word == "ADDRESS" && PeekUpper(1) == "OF")
                pos += 3;
            else if (IsDataName(Peek()))
                list.Add(new int[] { Lookup(Next()), mode });
            else if (Array.IndexOf(Followers, word) < 0)
                throw new CompileError(Peek(), "undefined data-name " + Peek().Text);
            else
                break;
        }
        return list;
    }

    // CALL "name"|identifier, INVOKE object|class "method", ENTRY "name"; then USING, RETURNING.
    void CallSite(Token verb)
    {
        int type = verb.Upper == "INVOKE" ? 0 : verb.Upper == "CALL" ? 1 : 2;
        string target = "", cls = "";
        bool isStatic = false;
        if (type == 1 && conventions.Contains(PeekUpper()))
            pos++;
        if (type == 0)
        {
            Token obj = Next();
            if (obj.Text.EndsWith("::"))
                obj = new Token { Text = obj.Text.Substring(0, obj.Text.Length - 2), File = obj.File, Line = obj.Line };
            target = obj.Text;
            if (classes.ContainsKey(obj.Upper))
            {
                isStatic = true;
                cls = (string)classes[obj.Upper];
            }
            else if (obj.Upper != "SELF" && obj.Upper != "SUPER")
                Lookup(obj);
        }
        Token name = Peek();
        if (name == null || name.Text == ".")
            throw new CompileError(verb, verb.Text + " without a name");
        pos++;
        bool variable = !name.Literal;
        if (variable)
            Lookup(name);
        ArrayList parms = Arguments();
        if (PeekUpper() == "USING")
        {
            pos++;
            parms = Parameters();
        }
        if (PeekUpper() == "RETURNING" || PeekUpper() == "GIVING")
        {
            pos++;
            if (PeekUpper() == "INTO")
                pos++;
            parms.Add(new int[] { Lookup(Next()), RETURNING });
        }
        idy.Append("CALL\t" + type + "\t" + name.Text + "\t" + target + "\t" + cls + "\t" + (isStatic ? 1 : 0) + "\t" + (variable ? 1 : 0) + "\n");
        foreach (int[] p in parms)
            idy.Append("PARM\t" + p[0] + "\t" + p[1] + "\n");
    }
}
