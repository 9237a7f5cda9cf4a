namespace QuabeVex.Interop.Wizard
{
	using System.Text;			// for string handling.
	using System.Security.Cryptography;
	using System.Xml.Xsl;
	using System.Xml.XPath;
	using System.Runtime.InteropServices ;	// for DLLImport
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for CDLLInfo.
	/// </summary>
	public class CDLLInfo
	{
        /// <summary>
        /// Name of a DLL the user selected for proxy generation.
        /// </summary>
        public string strDLLName;		// DLL name
        /// <summary>
        /// Location of that DLL, stored next to its name.
        /// </summary>
        public string strDLLPath;		// DLL path
    
    public CDLLInfo ()
    {}

    public CDLLInfo (string strName, string strPath)
    {
      strDLLName = strName;
      strDLLPath = strPath;
    }
	}
}
