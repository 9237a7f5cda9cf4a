/*
 * Compiles small COBOL test programs with the toolchain's cobol.exe under mono, parses the .idy
 * dictionaries they produce, and checks what is built from them. The checks cover parameter trees,
 * calls, invokes, DLL matching, aliasing and proxy generation. CompileAndParse, through Compile,
 * is the path from source to CobolProgram. Assembly gathers programs into one MFAssembly, and
 * Generator adds the parsed pricing.dll and the settings the generator needs. Parameters are also
 * built by hand to pin down byte offsets worked out from COBOL layouts.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using QuabeVex.Interop.DB;
using QuabeVex.Interop.Discovery;
using QuabeVex.Interop.Gen;
using QuabeVex.Interop.Utility;
using Xunit;

namespace QuabeVex.Tests
{
    public class EngineTests
    {
        /// <summary>
        /// The repository root is four levels above the test binaries' directory; Data holds the
        /// COBOL sources, the copybooks and pricing.dll.
        /// </summary>
        static readonly string Repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        static readonly string Data = Path.Combine(Repo, "tests/data/engine");

        // Compiles a test program with the compiler stand-in and parses its .idy.
        static CobolProgram CompileAndParse(string source, ref Status status)
        {
            // A fresh directory for each call, named with a GUID in N format (32 hex digits), so
            // two compiles of the same source never share a .idy.
            string idyDir = Path.Combine(Path.GetTempPath(), "engine-idy-" + Guid.NewGuid().ToString("N"));
            Compile(Path.Combine(Data, source), idyDir);
            try
            {
                // The dictionary has the source's file name with an .idy extension; parse problems
                // come back through status, which the caller checks.
                return new CobolProgramParser().Parse(Path.Combine(idyDir, Path.ChangeExtension(source, ".idy")), ref status);
            }
            finally
            {
                // The directory is removed even when parsing throws; only the returned
                // CobolProgram is kept.
                Directory.Delete(idyDir, true);
            }
        }

        static void Compile(string source, string idyDir)
        {
            // COBIDY sends the dictionary to idyDir; the directives follow the quoted source path
            // in one argument string that ends with a semicolon.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Repo, "toolchain/bin/cobol.exe") + "\" \""
                + source + "\" ANIM COBIDY\"" + idyDir + "\" NOINT NOOBJ;");
            psi.UseShellExecute = false;
            psi.RedirectStandardError = true;
            psi.RedirectStandardOutput = true;
            // COBCPY tells the compiler where to find the copybooks.
            psi.EnvironmentVariables["COBCPY"] = Path.Combine(Data, "copy");
            using (Process p = Process.Start(psi))
            {
                // Both output streams are read to the end before WaitForExit; stderr becomes the
                // assertion message when the exit code is not 0.
                string errors = p.StandardError.ReadToEnd();
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, errors);
            }
        }

        static CallSignature Only(IEnumerator e, string name)
        {
            // Walks the whole enumerator and keeps the last entry with that name, so a later
            // duplicate wins; finding none fails the test.
            CallSignature found = null;
            while (e.MoveNext())
                if (((CallSignature)e.Current).Name == name)
                    found = (CallSignature)e.Current;
            Assert.NotNull(found);
            return found;
        }

        static void AssertParam(Parameter p, string name, COBOL_TYPE type, int length, int occurs = 1)
        {
            Assert.Equal(name, p.Name);
            Assert.Equal(type, p.CobType);
            Assert.Equal(length, p.UsageLength);
            Assert.Equal(occurs, p.Occurs);
        }

        static MFAssembly Assembly(params CobolProgram[] programs)
        {
            // The name and output path are fixed; programs are added in argument order.
            MFAssembly assembly = new MFAssembly("TempName", "./bin/Debug");
            foreach (CobolProgram p in programs)
                assembly.AddProgram(p);
            return assembly;
        }

        [Fact]
        public void CompiledProgramParsesIntoItsEntriesCallsAndInvokes()
        {
            Status status = new Status();
            CobolProgram prog = CompileAndParse("orders.cbl", ref status);
            Assert.True(status.OK);
            Assert.Equal("ORDERS", prog.Name);

            CallSignature pd = Only(prog.GetEntryPointsEnumerator(), "ORDERS");
            Assert.Equal(2, pd.ParameterCount);
            Parameter order = (Parameter)pd.Parameters[0];
            AssertParam(order, "LK-ORDER", COBOL_TYPE.I2T_group, 41);
            Assert.False(order.IsByValue);
            ArrayList children = new ArrayList();
            IEnumerator e = order.GetChildren();
            while (e.MoveNext())
                children.Add(e.Current);
            Assert.Equal(4, children.Count);
            AssertParam((Parameter)children[0], "LK-ORDER-NO", COBOL_TYPE.I2T_numeric_display, 6);
            Parameter lines = (Parameter)children[1];
            // Each occurrence of LK-LINES is LK-ITEM 8 + LK-QTY 2 = 10 bytes, and there are 3
            // occurrences.
            AssertParam(lines, "LK-LINES", COBOL_TYPE.I2T_group, 10, 3);
            e = lines.GetChildren();
            Assert.True(e.MoveNext());
            AssertParam((Parameter)e.Current, "LK-ITEM", COBOL_TYPE.I2T_alphanumeric, 8);
            Assert.True(e.MoveNext());
            AssertParam((Parameter)e.Current, "LK-QTY", COBOL_TYPE.I2T_comp_x, 2);
            Assert.False(e.MoveNext());
            AssertParam((Parameter)children[2], "LK-TOTAL", COBOL_TYPE.I2T_comp_3, 5);
            // Only the redefining item carries the flag, not the item it redefines.
            Assert.False(((Parameter)children[2]).Redefines);
            AssertParam((Parameter)children[3], "LK-TOTAL-X", COBOL_TYPE.I2T_alphanumeric, 5);
            Assert.True(((Parameter)children[3]).Redefines);
            Parameter count = (Parameter)pd.Parameters[1];
            AssertParam(count, "LK-COUNT", COBOL_TYPE.I2T_comp, 2);
            // The first entry parameter is passed by reference and the second by value.
            Assert.True(count.IsByValue);
            AssertParam(pd.Returning, "LK-STATUS", COBOL_TYPE.I2T_alphanumeric, 2);

            CallSignature call = Only(prog.GetCallsEnumerator(), "PRICEIT");
            Assert.Equal(2, call.ParameterCount);
            Parameter rec = (Parameter)call.Parameters[0];
            AssertParam(rec, "CUST-REC", COBOL_TYPE.I2T_group, 6);
            Assert.True(rec.HasChildren);
            Assert.True(((Parameter)call.Parameters[1]).IsByValue);
            AssertParam(call.Returning, "WS-RESULT", COBOL_TYPE.I2T_comp_5, 4);

            // A CobolInvoke is a CallSignature, so Only can find invokes as well as calls.
            CobolInvoke trim = (CobolInvoke)Only(prog.GetInvokesEnumerator(), "Trim");
            Assert.Equal("WS-NAME", trim.Target);
            // The invoke targets the object held in WS-NAME, so it is not static and Target names
            // that data item.
            Assert.False(trim.IsStatic);
            Assert.Equal(0, trim.ParameterCount);
            AssertParam(trim.Returning, "WS-TEXT", COBOL_TYPE.I2T_object_reference, 4);

            e = prog.GetClasses();
            Assert.True(e.MoveNext());
            Assert.Equal("System.String", e.Current);
            // A static invoke is looked up under its class name, and its Target is the data item
            // that holds the class, SYSSTRING.
            CobolInvoke concat = (CobolInvoke)Only(prog.GetStaticInvokes("System.String"), "Concat");
            Assert.Equal("SYSSTRING", concat.Target);
            Assert.Equal(2, concat.ParameterCount);

            CallSignature entry = Only(prog.GetEntryPointsEnumerator(), "ORDLINE");
            Assert.Equal(1, entry.ParameterCount);
            // An entry with no RETURNING has a null Returning rather than an empty parameter.
            Assert.Null(entry.Returning);
        }

        [Fact]
        public void MissingDictionaryGivesNullAndItsStatus()
        {
            Status status = new Status();
            string path = Path.Combine(Data, "none.idy");
            // The parser does not throw on a missing file; it returns null and sets the error code
            // and a message that names the path.
            Assert.Null(new CobolProgramParser().Parse(path, ref status));
            Assert.False(status.OK);
            Assert.Equal(INTEROP_ERROR_CODE.E_DSI_OPEN_COBOL_FAILED, status.error);
            Assert.Contains(path, status.Message);
        }

        /// <summary>
        /// A subclass whose only job is to let the test call NextLiteral from the start of a line.
        /// </summary>
        class LiteralScanner : CCobScanner
        {
            public bool Literal(string line, ref string chunk)
            {
                return NextLiteral(line, 0, ref chunk);
            }
        }

        [Fact]
        public void ScannerReadsALiteralOnlyBetweenQuotes()
        {
            LiteralScanner scanner = new LiteralScanner();
            string chunk = null;
            // The chunk is the text between the quotes, without the quotes.
            Assert.True(scanner.Literal("       CALL \"PRICEIT\" USING CUST-REC", ref chunk));
            Assert.Equal("PRICEIT", chunk);
            // Without quotes there is no literal, even though the word is the same.
            Assert.False(scanner.Literal("       CALL PRICEIT USING CUST-REC", ref chunk));
        }

        static int[] Positions(Parameter p)
        {
            ArrayList list = new ArrayList();
            IEnumerator e = p.GetObjectPositions();
            // A null enumerator is treated as no positions.
            while (e != null && e.MoveNext())
                list.Add(e.Current);
            return (int[])list.ToArray(typeof(int));
        }

        // 01 REC. 05 REC-ID PIC 9(4) COMP-5. 05 REC-INNER. 10 REC-REFS OBJECT REFERENCE OCCURS 2.
        [Fact]
        public void HandBuiltSignatureGivesObjectPositionsUsageAndNames()
        {
            // The fourth constructor argument is true only for LK-COUNT below and the fifth only
            // for PRICE-NUM, the REDEFINES item; REC is 2 + 8 = 10 bytes.
            Parameter rec = new Parameter("REC", COBOL_TYPE.I2T_group, 10, false, false, 1);
            rec.AddChild(new Parameter("REC-ID", COBOL_TYPE.I2T_comp_5, 2, false, false, 1));
            Parameter inner = new Parameter("REC-INNER", COBOL_TYPE.I2T_group, 8, false, false, 1);
            rec.AddChild(inner);
            Parameter refs = new Parameter("REC-REFS", COBOL_TYPE.I2T_object_reference, 4, false, false, 2);
            inner.AddChild(refs);
            // Positions are 1-based byte offsets: REC-ID fills bytes 1 and 2, so the two 4-byte
            // references start at 3 and 3 + 4 = 7, or at 1 and 5 counted within REC-INNER alone.
            Assert.Equal(new[] { 3, 7 }, Positions(rec));
            Assert.Equal(new[] { 1, 5 }, Positions(inner));
            // Locate gives a descendant's offset, 3 here, and 0 for an item not in the tree.
            Assert.Equal(3, rec.Locate(refs));
            Assert.Equal(0, rec.Locate(new Parameter("LK-COUNT", COBOL_TYPE.I2T_comp, 2, true, false, 1)));
            Assert.Equal("pic x(2) comp-5 occurs 3", new Parameter("LK-TOTALS", COBOL_TYPE.I2T_comp_5, 2, false, false, 3).Usage);
            // 01 PRICE-REC. 05 PRICE-CODE PIC X(4). 05 PRICE-NUM REDEFINES PRICE-CODE PIC 9(4). 05 PRICE-REF OBJECT REFERENCE.
            Parameter price = new Parameter("PRICE-REC", COBOL_TYPE.I2T_group, 8, false, false, 1);
            price.AddChild(new Parameter("PRICE-CODE", COBOL_TYPE.I2T_alphanumeric, 4, false, false, 1));
            price.AddChild(new Parameter("PRICE-NUM", COBOL_TYPE.I2T_numeric_display, 4, false, true, 1));
            price.AddChild(new Parameter("PRICE-REF", COBOL_TYPE.I2T_object_reference, 4, false, false, 1));
            // PRICE-NUM overlays PRICE-CODE, so the offset does not move past it: PRICE-REF starts
            // at 4 + 1 = 5, not 9.
            Assert.Equal(new[] { 5 }, Positions(price));
            // 01 TBL. 05 TBL-ROW OCCURS 3. 10 TBL-CODE PIC X(2). 05 TBL-KIND PIC X(2).
            Parameter tbl = new Parameter("TBL", COBOL_TYPE.I2T_group, 8, false, false, 1);
            Parameter row = new Parameter("TBL-ROW", COBOL_TYPE.I2T_group, 2, false, false, 3);
            tbl.AddChild(row);
            row.AddChild(new Parameter("TBL-CODE", COBOL_TYPE.I2T_alphanumeric, 2, false, false, 1));
            Parameter kind = new Parameter("TBL-KIND", COBOL_TYPE.I2T_alphanumeric, 2, false, false, 1);
            tbl.AddChild(kind);
            // An OCCURS group counts every occurrence, 2 × 3 = 6 bytes, so TBL-KIND starts at 7.
            Assert.Equal(7, tbl.Locate(kind));

            CallSignature call = new CallSignature("PRICEIT", null, new ArrayList(new object[] { rec }));
            // A clash is a name already used by one of the call's parameters.
            Assert.True(call.IsNameClash("REC"));
            Assert.False(call.IsNameClash("wsProxy"));
            CallSignature bare = new CallSignature("ORDLINE", null);
            // With no parameters, the signature is the name followed by "@" alone.
            Assert.Equal("ORDLINE@", bare.Signature);
            // A null parameter list and an empty one count as equivalent.
            Assert.True(bare.Equivalent(new CallSignature("ORDLINE", null, new ArrayList())));
        }

        [Fact]
        public void DllExportsAreListedAndMarkTheMatchingCall()
        {
            MFDll dll = new MFDll("pricing");
            dll.Parse(Path.Combine(Data, "pricing.dll"));
            Assert.True(dll.Contains("PRICEIT"));
            Assert.True(dll.Contains("Discount"));
            Assert.Equal(1, dll.NumberOfDlls);

            Status status = new Status();
            MFAssembly assembly = Assembly(CompileAndParse("orders.cbl", ref status));
            // Matching against the DLL's exports marks PRICEIT as found there and as proxied.
            assembly.MatchCalls(dll);
            CobolCall call = (CobolCall)Only(assembly.GetCallsEnumerator(), "PRICEIT");
            Assert.True(call.IsInDll);
            Assert.True(call.IsProxied);
        }

        [Fact]
        public void SameCallWithAnotherObjectLayoutBecomesAnAlias()
        {
            Status status = new Status();
            MFAssembly assembly = Assembly(CompileAndParse("orders.cbl", ref status), CompileAndParse("ship.cbl", ref status));
            CallSignature call = Only(assembly.GetCallsEnumerator(), "PRICEIT");
            // The PRICEIT signature found has an alias, and that alias's owning program is SHIP.
            Assert.True(call.HasAlias);
            IEnumerator aliases = call.GetAliases();
            Assert.True(aliases.MoveNext());
            Assert.Equal("SHIP", ((CallSignature)aliases.Current).Parent.Name);
        }

        static CobolInteropGenerator Generator(MFAssembly assembly)
        {
            // Each generator gets its own parse of pricing.dll, matched into the assembly before
            // both are handed over.
            MFDll dll = new MFDll("pricing");
            dll.Parse(Path.Combine(Data, "pricing.dll"));
            assembly.MatchCalls(dll);
            CobolInteropGenerator gen = new CobolInteropGenerator();
            gen.SetAssembly(assembly);
            gen.SetDll(dll);
            // IBNamespace is left unset here for each test to set.
            gen.AppNamespace = "Orders";
            gen.MainProgramName = "ORDERS";
            return gen;
        }

        // An aliased call without a discriminator gets no WHEN; an entry's result goes to return-item.
        [Fact]
        public void GeneratedProxiesCompile()
        {
            Status status = new Status();
            CobolInteropGenerator gen = Generator(Assembly(CompileAndParse("orders.cbl", ref status), CompileAndParse("ship.cbl", ref status)));
            string dir = Path.Combine(Path.GetTempPath(), "engine-gen-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Each name sits at the position it fills in SetOutputStreams, which is the order
            // GeneratorWritesTheFiveOutputs checks.
            string[] names = { "MOBProxy.cbl", "MIBProxy.cbl", "UMOutbound.cbl", "UMInbound.cbl", "Trigger.cbl" };
            StreamWriter[] writers = new StreamWriter[5];
            for (int i = 0; i < 5; i++)
                writers[i] = new StreamWriter(Path.Combine(dir, names[i]));
            gen.SetOutputStreams(writers[0], writers[1], writers[2], writers[3], writers[4]);
            gen.Generate();
            try
            {
                for (int i = 0; i < 5; i++)
                {
                    // Each writer is closed before its file is compiled, so the compiler sees all
                    // the generated text; the .idy files go into the same directory.
                    writers[i].Close();
                    Compile(Path.Combine(dir, names[i]), dir);
                }
            }
            finally
            {
                // The directory and its five sources are removed whether or not they compile.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void GeneratorWritesTheFiveOutputs()
        {
            Status status = new Status();
            CobolInteropGenerator gen = Generator(Assembly(CompileAndParse("orders.cbl", ref status)));
            gen.IBNamespace = "Orders.Proxies";
            MemoryStream[] streams = new MemoryStream[5];
            StreamWriter[] writers = new StreamWriter[5];
            for (int i = 0; i < 5; i++)
                writers[i] = new StreamWriter(streams[i] = new MemoryStream());
            gen.SetOutputStreams(writers[0], writers[1], writers[2], writers[3], writers[4]);
            gen.Generate();
            string[] text = new string[5];
            for (int i = 0; i < 5; i++)
            {
                // Flushed first, otherwise text still buffered in the writer would be missing from
                // the stream's bytes.
                writers[i].Flush();
                text[i] = System.Text.Encoding.UTF8.GetString(streams[i].ToArray());
            }
            Assert.Contains("MOBProxy", text[0]);
            Assert.Contains("System.String", text[0]);
            Assert.Contains("MIBProxy", text[1]);
            Assert.Contains("ORDLINE", text[1]);
            Assert.Contains("AddPPToUM", text[2]);
            Assert.Contains("UMInbound", text[3]);
            Assert.Contains("\"PRICEIT\"", text[3]);
            Assert.Contains("pricing", text[3]);
            Assert.Contains("\"ORDERS\"", text[4]);
            // MOBProxy goes in the outbound namespace; no entry returns an object, so MIBProxy
            // has no object return slot; the trigger names the inbound proxy in its namespace.
            Assert.Contains("Namespace: MOBProxy", text[0]);
            Assert.DoesNotContain("returnObj", text[1]);
            // The trigger names the inbound proxy with the IBNamespace set above as its prefix.
            Assert.Contains("\"Orders.Proxies.MIBProxy\"", text[4]);
        }
    }
}
