/*
 * Wraps two kernel32 calls, GetDriveType and GetVolumeInformation, for the directory tree,
 * together with constants for the drive types that GetDriveType reports. GetVolumeName reduces the
 * volume query to just the label.
 */
#region Using directives

using System.Text;
using System.Runtime.InteropServices;

#endregion

public sealed class Win32 
{     
    //Types of drives
    public const uint DRIVE_UNKNOWN     = 0;
    public const uint DRIVE_NO_ROOT_DIR = 1;
    public const uint DRIVE_REMOVABLE   = 2;
    public const uint DRIVE_FIXED       = 3;
    public const uint DRIVE_REMOTE      = 4;
    public const uint DRIVE_CDROM       = 5;
    public const uint DRIVE_RAMDISK     = 6;  
    /// <summary>
    /// Not a value the API returns; the tree puts it on folder nodes, and it lies above the drive
    /// types so it never matches one.
    /// </summary>
    public const uint FOLDER            = 7;

    [DllImport("kernel32.dll")] 
    public static extern uint GetDriveType(string lpRootPathName);  

    [DllImport("kernel32.dll")] 
    private static extern bool GetVolumeInformation(string lpRootPathName, StringBuilder lpVolumeNameBuffer, 
        int nVolumeNameSize, ref int lpVolumeSerialNumber, ref int lpMaximumComponentLength, 
        ref int lpFileSystemFlags, StringBuilder lpFileSystemNameBuffer, int nFileSystemNameSize);
          
    /// <summary>
    /// Fills 256-character buffers and keeps only the volume label; serial number, flags and file
    /// system name are thrown away. If the call fails, for example on an empty drive, it returns an
    /// empty string.
    /// </summary>
    public static string GetVolumeName(string strRootPath) 
    {
        StringBuilder strVolumeName = new StringBuilder(256);
        StringBuilder strFileSystemName = new StringBuilder(256);    
        int iVolumeSerialNumber = 0;
        int maxComponentLen = 0;
        int iFileSystemFlags = 0;

        bool result = GetVolumeInformation(strRootPath, strVolumeName, 256, ref iVolumeSerialNumber, 
            ref maxComponentLen, ref iFileSystemFlags, strFileSystemName, 256);    
            
        return result ? strVolumeName.ToString() : "";        
    }        
}
