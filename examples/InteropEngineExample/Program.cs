/*
 * Takes arguments from the third onward. Every .dll is parsed into one shared MFDll, and every
 * other file goes through CobolProgramParser, with its program added to an MFAssembly; the first
 * parse failure ends the run with exit code 1. Calls are matched against the DLL, and the DLL is
 * handed to the generator, only when at least one DLL was given. The generator is then configured,
 * pointed at five writers in the output directory and run.
 */
using System;
using System.IO;
using QuabeVex.Interop.DB;
using QuabeVex.Interop.Discovery;
using QuabeVex.Interop.Gen;
using QuabeVex.Interop.Utility;

// Reads .idy files (written by toolchain/bin/cobol.exe) and DLLs, then writes the five proxy
// sources into <outdir>: InteropEngineExample <outdir> <main program> <file.idy|file.dll>...
class Program
{
    static int Main(string[] args)
    {
        MFAssembly assembly = new MFAssembly("TempName", "./bin/Debug");
        MFDll dll = null;
        Status status = new Status();
        // args[0] is the output directory and args[1] names both the namespace and the main
        // program, so input files start at index 2.
        for (int i = 2; i < args.Length; i++)
        {
            if (args[i].EndsWith(".dll", StringComparison.OrdinalIgnoreCase))
            {
                // The first DLL creates the MfDll object, and every later DLL is parsed into that
                // same object.
                dll = dll ?? new MFDll(args[i]);
                dll.Parse(args[i]);
                continue;
            }
            // One Status object is reused for every file and checked right after each parse.
            CobolProgram prog = new CobolProgramParser().Parse(args[i], ref status);
            if (!status.OK)
            {
                Console.Error.WriteLine(status.Message);
                return 1;
            }
            assembly.AddProgram(prog);
        }
        CobolInteropGenerator gen = new CobolInteropGenerator();
        gen.SetAssembly(assembly);
        if (dll != null)
        {
            assembly.MatchCalls(dll);
            gen.SetDll(dll);
        }
        gen.AppNamespace = args[1];
        gen.MainProgramName = args[1];
        Directory.CreateDirectory(args[0]);
        string[] names = { "MOBProxy.cbl", "MIBProxy.cbl", "UMOutbound.cbl", "UMInbound.cbl", "Trigger.cbl" };
        StreamWriter[] w = new StreamWriter[5];
        for (int i = 0; i < 5; i++)
            w[i] = new StreamWriter(Path.Combine(args[0], names[i]));
        // Without a DLL, the third and fourth writers go to the generator as null, yet their files
        // are still created and closed below, so they stay empty.
        gen.SetOutputStreams(w[0], w[1], dll == null ? null : w[2], dll == null ? null : w[3], w[4]);
        gen.Generate();
        // Closing flushes whatever Generate wrote to each file.
        foreach (StreamWriter s in w)
            s.Close();
        Console.WriteLine("wrote " + string.Join(", ", names) + " to " + args[0]);
        return 0;
    }
}
