/*
 * Declares the kernel32 functions that read and write strings in INI-style profile files, next to
 * a class implementing IIniAccess.
 */
using System.Text;
using System.Runtime.InteropServices;
using System.Security;

namespace Belrilor.AesEdsCreator.Generator
{
   [SuppressUnmanagedCodeSecurityAttribute]
   class IniAccess : IIniAccess
   {
      /// <summary>
      /// With CharSet.Auto, the Unicode variant is chosen on current Windows. The result is the
      /// number of characters copied into lpReturnedString, not counting the terminating null, and
      /// nSize should equal that buffer's capacity.
      /// </summary>
      [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Auto, SetLastError = true)]
      public static extern uint IntGetPrivateProfileString(string lpAppName, 
         string lpKeyName, string lpDefault, StringBuilder lpReturnedString, 
         int nSize, string lpFileName); 

      /// <summary>
      /// Returns false on failure. SetLastError lets the caller read the error code through
      /// Marshal.GetLastWin32Error.
      /// </summary>
      [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileString", CharSet = CharSet.Auto, SetLastError = true)]
      public static extern bool WritePrivateProfileString(string lpAppName, 
         string lpKeyName, string lpString, string lpFileName); 

      public string GetString(string filePath, string sectionName, string keyName, string defaultValue)
      { return null; }
      public void SetString(string filePath, string sectionName, string keyName, string value) { }
      public IniAccess()
      { }
  } // class
} // namespace
