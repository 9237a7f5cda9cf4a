using System.CodeDom;
using System.CodeDom.Compiler;


namespace QuabeVex.CodeDom
{
    /// <summary>
    /// Not currently functional. Place holder for future implementation.
    /// </summary>
    public class COBOLCompiler : ICodeCompiler
    {
        #region ICodeCompiler Members

        public CompilerResults CompileAssemblyFromDom(CompilerParameters cp, CodeCompileUnit cu)
        {
            // Every compile method returns null and never throws, so callers must check the result
            // for null.
            return null;
        }

        public CompilerResults CompileAssemblyFromFile(CompilerParameters cp, string s)
        {
            return null;
        }

        public CompilerResults CompileAssemblyFromSource(CompilerParameters cp, string s)
        {
            return null;
        }

        public CompilerResults CompileAssemblyFromDomBatch(CompilerParameters cp, CodeCompileUnit[] cuArray)
        {
            return null;
        }

        public CompilerResults CompileAssemblyFromFileBatch(CompilerParameters cp, string[] sArray)
        {
            return null;
        }

        public CompilerResults CompileAssemblyFromSourceBatch(CompilerParameters cp, string[] sArray)
        {
            return null;
        }

        #endregion
    }
}
