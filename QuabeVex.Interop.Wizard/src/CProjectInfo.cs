namespace QuabeVex.Interop.Wizard
{
	using System.CodeDom.Compiler ;

	/// <summary>
	/// Summary description for CProjectInfo.
	/// </summary>
	public class CProjectInfo
	{
	  public string strCOBOLProjectName ;		// MF COBOL project name
	  public string strCOBOLProjectPath ;		// MF COBOL project full pathname
	  public string strCOBOLProjectOutputPath ;	// MF COBOL project output full pathname - debug or release
      /// <summary>
      /// Filled from the selected project; each entry is an .IDY file and its path.
      /// </summary>
      public string[] arrIdyFiles;				// array of .IDY filenames and paths
      public CDLLInfo[] dlls ;					// array of proxy requests and paths for each DLL
      /// <summary>
      /// The entries, calls and invokes shown on the three selection pages of the wizard, one array
      /// per list.
      /// </summary>
      public string[] arrEntries;				// array of qualified entries for this project
      public string[] arrCalls ;				// and array of qualified calls within this project
      public string[] arrInvokes ;				// and array of qualified invokes within this project
      public string strVerify = 
        "MF COBOL.NET Interop Proxy Generation Tool - Copyright (c) 1984-2003 QuabeVex International Ltd";
      /// <summary>
      /// When false, an existing file at strPersistPath is kept rather than replaced.
      /// </summary>
      public bool bOverWritePersistFile = false;	// whether we overwrite the .idy (persistent) file
      public string strPersistPath = "";			// .idy full pathname
      // temporary files list - codeDom tracks the files for us
      public TempFileCollection IdyFiles = new TempFileCollection () ;
      // location of output and proxies within it
      public string strOutputLocation = "";
      /// <summary>
      /// Subfolders under strOutputLocation, each with a leading slash so they can be appended
      /// directly. The two unmanaged kinds share one folder.
      /// </summary>
      public string strMIBPath = "/MIBProxy" ;
      public string strMOBPath = "/MOBProxy" ;
      public string strMGDTriggerPath = "/Trigger" ;
      public string strUIBPath = "/Unmanaged";
      public string strUOBPath = "/Unmanaged";
	 
      // whether project has been added to current solution
      public bool bAddToSolution = false ;
	  
	  public CProjectInfo ()
	  {}

      /// <summary>
      /// Sets only the name and path; the other fields keep their defaults until the wizard pages
      /// fill them in.
      /// </summary>
      public CProjectInfo (string strName, string strPath)
      {
        strCOBOLProjectName = strName;
        strCOBOLProjectPath = strPath;
      }
	}
}
