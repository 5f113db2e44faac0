/*
 * Checks a setup file in a fixed order: existence, logging of version resources, presence of an
 * embedded signing certificate, a WinVerifyTrust signature check, a chain build with online
 * revocation, and a comparison of the publisher name. Each failing stage logs and returns its own
 * error code, and any unexpected exception becomes EXCEPTION. VerifyFileSignature copies the two
 * WinTrust structures into unmanaged memory and frees that memory itself.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace IxtaVik
{    
 public static class TzSetupUtils
 {
  [DllImport("wintrust.dll", ExactSpelling = true, CharSet = CharSet.Unicode)]
  private static extern int WinVerifyTrust(IntPtr hwnd, [MarshalAs(UnmanagedType.LPStruct)] Guid pgActionID, IntPtr pWVTData);

  /// <summary>
  /// Field order and types must match the native file-info structure, because the whole object is
  /// copied byte for byte into unmanaged memory.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
  private class WinTrustFileInfo
  {
   public uint cbStruct = (uint)Marshal.SizeOf(typeof(WinTrustFileInfo));
   public string pcwszFilePath;
   public IntPtr hFile = IntPtr.Zero;
   public IntPtr pgKnownSubject = IntPtr.Zero;
  }

  /// <summary>
  /// The defaults ask WinVerifyTrust for no UI, no revocation checks and a file target. Revocation
  /// is checked later through the X509 chain instead.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  private class WinTrustData
  {
   public uint cbStruct = (uint)Marshal.SizeOf(typeof(WinTrustData));
   public IntPtr pPolicyCallbackData = IntPtr.Zero;
   public IntPtr pSIPClientData = IntPtr.Zero;
   public uint dwUIChoice = 2;          // WTD_UI_NONE
   public uint fdwRevocationChecks = 0; // WTD_REVOKE_NONE
   public uint dwUnionChoice = 1;       // WTD_CHOICE_FILE
   public IntPtr pFile = IntPtr.Zero;
   public uint dwStateAction = 0;
   public IntPtr hWVTStateData = IntPtr.Zero;
   public IntPtr pwszURLReference = IntPtr.Zero;
   public uint dwProvFlags = 0;
   public uint dwUIContext = 0;
  }

  /// <summary>
  /// The generic Authenticode verify action id passed to WinVerifyTrust.
  /// </summary>
  private static readonly Guid WinTrustActionGenericVerifyV2 = new Guid("00AAC56B-CD44-11d0-8CC2-00C04FC295EE");

  private static bool VerifyFileSignature(string filePath)
  {
   IntPtr pFile = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WinTrustFileInfo)));
   IntPtr pData = IntPtr.Zero;
   // DestroyStructure frees the unmanaged copy of the path string, so it may only run once
   // StructureToPtr has actually filled the block.
   bool fileStored = false;
   try
   {
    Marshal.StructureToPtr(new WinTrustFileInfo { pcwszFilePath = filePath }, pFile, false);
    fileStored = true;
    pData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WinTrustData)));
    Marshal.StructureToPtr(new WinTrustData { pFile = pFile }, pData, false);
    // WinVerifyTrust returns 0 when the signature is trusted, so any nonzero result gives false.
    return WinVerifyTrust(IntPtr.Zero, WinTrustActionGenericVerifyV2, pData) == 0;
   }
   finally
   {
    // The data block is freed first, then the path string inside the file block, and finally the
    // file block itself.
    if (pData != IntPtr.Zero) Marshal.FreeHGlobal(pData);
    if (fileStored) Marshal.DestroyStructure(pFile, typeof(WinTrustFileInfo));
    Marshal.FreeHGlobal(pFile);
   }
  }
  public static ObbenixErrors CheckSetupFile(string filePath, out FileVersionInfo info)
  {
   // info stays null on early failure. Once the version is read it is set, so the caller still
   // receives it when a later check fails.
   info = null;
   try
   {
    if (!File.Exists(filePath))
    {
     TzTypesSettings.LogMessage("CheckSetupFile", "File '" + filePath + "' not found");
     return ObbenixErrors.FILE_NOT_FOUND;
    }
    
    var t = FileVersionInfo.GetVersionInfo(filePath);
    info = t;
    TzTypesSettings.LogMessage("CheckSetupFile", "File name : " + t.FileName);
    TzTypesSettings.LogMessage("CheckSetupFile", "Original file name : " + t.OriginalFilename);
    TzTypesSettings.LogMessage("CheckSetupFile", "Product name : " + t.ProductName);
    TzTypesSettings.LogMessage("CheckSetupFile", "Product version : " + t.ProductVersion);
    TzTypesSettings.LogMessage("CheckSetupFile", "Company name : " + t.CompanyName);
    TzTypesSettings.LogMessage("CheckSetupFile", "File description : " + t.FileDescription);
    TzTypesSettings.LogMessage("CheckSetupFile", "Legal copyright : " + t.LegalCopyright);
    
    X509Certificate2 certificate2;
    try
    {      
     // CreateFromSignedFile throws when the file carries no embedded signature.
     certificate2 = new X509Certificate2(X509Certificate.CreateFromSignedFile(filePath));
    }
    catch (Exception ex)
    {
     string logText = "Invalid setup file. Digital signature not found";
     TzTypesSettings.LogMessage("CheckSetupFile", logText);
     TzTypesSettings.LogException("CheckSetupFile", ex);
     return ObbenixErrors.FILE_CERTIFICATE_NOT_FOUND;
    }
    // A signature that fails WinVerifyTrust returns the same code as a missing certificate.
    if (!VerifyFileSignature(filePath))
    {
     TzTypesSettings.LogMessage("CheckSetupFile", "Invalid setup file. Digital signature not valid");
     return ObbenixErrors.FILE_CERTIFICATE_NOT_FOUND;
    }
    X509Chain chain = new X509Chain();
    // Revocation is checked online for every certificate except the root, waiting at most one
    // minute to fetch revocation data. An unreachable revocation server can therefore make the
    // build fail.
    chain.ChainPolicy.RevocationFlag = X509RevocationFlag.ExcludeRoot;
    chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
    chain.ChainPolicy.UrlRetrievalTimeout = new TimeSpan(0, 1, 0);
    chain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;            
    var chainOkay = chain.Build(certificate2);
    if (chainOkay)
    {
     TzTypesSettings.LogMessage("CheckSetupFile", "Publisher Information : " + certificate2.SubjectName.Name);
     TzTypesSettings.LogMessage("CheckSetupFile", "Valid From: " + certificate2.GetEffectiveDateString());
     TzTypesSettings.LogMessage("CheckSetupFile", "Valid To: " + certificate2.GetExpirationDateString());
     TzTypesSettings.LogMessage("CheckSetupFile", "Issued By: " + certificate2.Issuer);
    }
    else
    {  
     // Each chain status entry is written to both the console and the log before the failure code
     // is returned.
     Console.WriteLine("Chain errors exists");
     string logText = "Invalid setup file. Digital signature chain errors";
     TzTypesSettings.LogMessage("CheckSetupFile", logText);
     foreach (var item in chain.ChainStatus)
     {
      Console.WriteLine(item.StatusInformation);
      TzTypesSettings.LogMessage("CheckSetupFile", item.StatusInformation);
     }
     return ObbenixErrors.CERTIFICATE_CHAIN_ERRORS;
    }       
    
    // Compares the certificate's DNS name with a fixed publisher name, ignoring case. A mismatch
    // fails even when the signature and chain are valid.
    if (!TzIxtaVikHelper.EqualNoCase(certificate2.GetNameInfo(X509NameType.DnsName, false), "Obbenix Solutions AG", false))    
    {
     string logText = "Invalid setup file. Invalid digital signature";
     TzTypesSettings.LogMessage("CheckSetupFile", logText);
     return ObbenixErrors.CERTIFICATE_NAME_NOT_OBBENIX;
    }
    return ObbenixErrors.OK;
   }
   catch (Exception ex)
   {
    // Only the exception message is logged, without the stack trace.
    string logText = ex.Message;
    TzTypesSettings.LogMessage("CheckSetupFile", logText);
    return ObbenixErrors.EXCEPTION;
   }
  }
 }
}
