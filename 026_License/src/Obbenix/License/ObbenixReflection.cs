#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Obbenix.License {

  /// <summary>Holder for reflection information generated from Protos/obbenix.proto</summary>
  public static class ObbenixReflection {

    #region Descriptor
    /// <summary>
    /// Written only by the static constructor and never changed afterwards, so every caller in the
    /// process shares the same descriptor instance. If the constructor throws, this field is never
    /// read; instead, every later access to the class raises TypeInitializationException.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Entry point for reflection over the messages and service in this proto file. Message lookups
    /// by name, field metadata and parsers registered in the static constructor are all reached
    /// from the object returned here.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      // Getter with no lazy logic and no setter, so outside code cannot replace the descriptor.
      // The first read triggers the static constructor, and later reads return the stored
      // reference without further work.
      get { return descriptor; }
    }

    /// <summary>
    /// The CLR runs this once and guards it against concurrent threads, so two threads touching
    /// Descriptor at the same moment never build two descriptors. Any failure inside, such as
    /// malformed base64 or a descriptor that does not match the type table, leaves the class
    /// unusable for the life of the application domain.
    /// </summary>
    static ObbenixReflection() {
      // The serialized descriptor is split into short literals only to keep source lines
      // manageable. Their order is significant because string.Concat rebuilds the single base64
      // payload from them in array order, so reordering or editing any fragment changes the
      // decoded bytes. It can then make decoding or descriptor parsing fail at type
      // initialization. The final fragment ends with base64 padding, which is why only that one
      // may end in equals signs.
      string[] descriptorData = {
        "ChJQcm90b3MvdG9wYWwucHJvdG8SBXRvcGFsIg4KDEVtcHR5UmVxdWVzdCIP",
        "Cg1FbXB0eVJlc3BvbnNlIj4KEk9wZW5TZXNzaW9uUmVxdWVzdBIPCgdzZXNz",
        "aW9uGAEgASgJEhcKD2xpY2Vuc2VGaWxlbmFtZRgCIAEoCSI2ChNPcGVuU2Vz",
        "c2lvblJlc3BvbnNlEg4KBnJlc3VsdBgBIAEoBRIPCgdzZXNzaW9uGAIgASgJ",
        "IhUKE0Nsb3NlU2Vzc2lvblJlcXVlc3QiJgoUQ2xvc2VTZXNzaW9uUmVzcG9u",
        "c2USDgoGcmVzdWx0GAEgASgFIiUKFFF1ZXJ5UHJvcGVydHlSZXF1ZXN0Eg0K",
        "BXF1ZXJ5GAEgASgJIjYKFVF1ZXJ5UHJvcGVydHlSZXNwb25zZRIOCgZyZXN1",
        "bHQYASABKAUSDQoFdmFsdWUYAiABKAkiGQoXR2V0TGFzdEV4Y2VwdGlvblJl",
        "cXVlc3QiSAoYR2V0TGFzdEV4Y2VwdGlvblJlc3BvbnNlEg4KBnJlc3VsdBgB",
        "IAEoBRIPCgdoZWxwQ3R4GAIgASgFEgsKA21zZxgDIAEoCSIhChFJbXBvcnRE",
        "YXRhUmVxdWVzdBIMCgRkYXRhGAEgASgJIiQKEkltcG9ydERhdGFSZXNwb25z",
        "ZRIOCgZyZXN1bHQYASABKAUiMwoaSW1wb3J0RW1lcmdlbmN5Q29kZVJlcXVl",
        "c3QSFQoNZW1lcmdlbmN5Q29kZRgBIAEoCSItChtJbXBvcnRFbWVyZ2VuY3lD",
        "b2RlUmVzcG9uc2USDgoGcmVzdWx0GAEgASgFIk0KG1JlZ2lzdGVyTW9iaWxl",
        "QWNjZXNzUmVxdWVzdBIUCgxjb21wdXRlck5hbWUYASABKAkSGAoQaW5zdGFs",
        "bGF0aW9uQ29kZRgCIAEoCSIuChxSZWdpc3Rlck1vYmlsZUFjY2Vzc1Jlc3Bv",
        "bnNlEg4KBnJlc3VsdBgBIAEoBSJPCh1VbnJlZ2lzdGVyTW9iaWxlQWNjZXNz",
        "UmVxdWVzdBIUCgxjb21wdXRlck5hbWUYASABKAkSGAoQaW5zdGFsbGF0aW9u",
        "Q29kZRgCIAEoCSIwCh5VbnJlZ2lzdGVyTW9iaWxlQWNjZXNzUmVzcG9uc2US",
        "DgoGcmVzdWx0GAEgASgFImUKHUdldExpY2Vuc2VEYXRhQnlEaWFsb2dSZXF1",
        "ZXN0EgsKA3duZBgBIAEoBRISCgpjb25uZWN0aW9uGAIgASgJEg8KB2xpY2Vu",
        "c2UYAyABKAkSEgoKbmV3TGljZW5zZRgEIAEoCSJpCh5HZXRMaWNlbnNlRGF0",
        "YUJ5RGlhbG9nUmVzcG9uc2USDgoGcmVzdWx0GAEgASgFEhIKCmNvbm5lY3Rp",
        "b24YAiABKAkSDwoHbGljZW5zZRgDIAEoCRISCgpuZXdMaWNlbnNlGAQgASgJ",
        "IoEBCiBHZXRMb2NMaWNlbnNlRGF0YUJ5RGlhbG9nUmVxdWVzdBILCgN3bmQY",
        "ASABKAUSFwoPbG9jYWxpemF0aW9uWG1sGAIgASgJEhIKCmNvbm5lY3Rpb24Y",
        "AyABKAkSDwoHbGljZW5zZRgEIAEoCRISCgpuZXdMaWNlbnNlGAUgASgJImwK",
        "IUdldExvY0xpY2Vuc2VEYXRhQnlEaWFsb2dSZXNwb25zZRIOCgZyZXN1bHQY",
        "ASABKAUSEgoKY29ubmVjdGlvbhgCIAEoCRIPCgdsaWNlbnNlGAMgASgJEhIK",
        "Cm5ld0xpY2Vuc2UYBCABKAkiSQohR2V0TGljZW5zZUdVSUxhc3RFeGNlcHRp",
        "b25SZXF1ZXN0Eg8KB21lc3NhZ2UYASABKAkSEwoLaGVscENvbnRleHQYAiAB",
        "KAUiWgoiR2V0TGljZW5zZUdVSUxhc3RFeGNlcHRpb25SZXNwb25zZRIOCgZy",
        "ZXN1bHQYASABKAUSDwoHbWVzc2FnZRgCIAEoCRITCgtoZWxwQ29udGV4dBgD",
        "IAEoBSJkChxHZXRMaWNlbnNlRGF0YUZyb21XZWJSZXF1ZXN0EgsKA3duZBgB",
        "IAEoBRISCgpjb25uZWN0aW9uGAIgASgJEg8KB2xpY2Vuc2UYAyABKAkSEgoK",
        "bmV3TGljZW5zZRgEIAEoCSJoCh1HZXRMaWNlbnNlRGF0YUZyb21XZWJSZXNw",
        "b25zZRIOCgZyZXN1bHQYASABKAUSEgoKY29ubmVjdGlvbhgCIAEoCRIPCgds",
        "aWNlbnNlGAMgASgJEhIKCm5ld0xpY2Vuc2UYBCABKAkiaQoYR2V0TG96YWxp",
        "emVkRXJyb3JSZXF1ZXN0EgsKA3duZBgBIAEoBRIXCg9sb2NhbGl6YXRpb25Y",
        "bWwYAiABKAkSEQoJZXJyb3JDb2RlGAMgASgFEhQKDGVycm9yQ29udGVudBgE",
        "IAEoCSJBChlHZXRMb3phbGl6ZWRFcnJvclJlc3BvbnNlEg4KBnJlc3VsdBgB",
        "IAEoBRIUCgxlcnJvckNvbnRlbnQYAiABKAkiWgoaU2hvd0VtZXJnZW5jeURp",
        "YWxvZ1JlcXVlc3QSCwoDd25kGAEgASgFEhgKEGluc3RhbGxhdGlvbkNvZGUY",
        "AiABKAkSFQoNZW1lcmdlbmN5Q29kZRgDIAEoCSJeChtTaG93RW1lcmdlbmN5",
        "RGlhbG9nUmVzcG9uc2USDgoGcmVzdWx0GAEgASgFEhgKEGluc3RhbGxhdGlv",
        "bkNvZGUYAiABKAkSFQoNZW1lcmdlbmN5Q29kZRgDIAEoCSJ2Ch1TaG93TG9j",
        "RW1lcmdlbmN5RGlhbG9nUmVxdWVzdBILCgN3bmQYASABKAUSFwoPbG9jYWxp",
        "emF0aW9uWG1sGAIgASgJEhgKEGluc3RhbGxhdGlvbkNvZGUYAyABKAkSFQoN",
        "ZW1lcmdlbmN5Q29kZRgEIAEoCSJhCh5TaG93TG9jRW1lcmdlbmN5RGlhbG9n",
        "UmVzcG9uc2USDgoGcmVzdWx0GAEgASgFEhgKEGluc3RhbGxhdGlvbkNvZGUY",
        "AiABKAkSFQoNZW1lcmdlbmN5Q29kZRgDIAEoCTKhCwoHTGljZW5zZRIyCgVD",
        "aGVjaxITLnRvcGFsLkVtcHR5UmVxdWVzdBoULnRvcGFsLkVtcHR5UmVzcG9u",
        "c2USRAoLT3BlblNlc3Npb24SGS50b3BhbC5PcGVuU2Vzc2lvblJlcXVlc3Qa",
        "Gi50b3BhbC5PcGVuU2Vzc2lvblJlc3BvbnNlEkcKDENsb3NlU2Vzc2lvbhIa",
        "LnRvcGFsLkNsb3NlU2Vzc2lvblJlcXVlc3QaGy50b3BhbC5DbG9zZVNlc3Np",
        "b25SZXNwb25zZRJKCg1RdWVyeVByb3BlcnR5EhsudG9wYWwuUXVlcnlQcm9w",
        "ZXJ0eVJlcXVlc3QaHC50b3BhbC5RdWVyeVByb3BlcnR5UmVzcG9uc2USUwoQ",
        "R2V0TGFzdEV4Y2VwdGlvbhIeLnRvcGFsLkdldExhc3RFeGNlcHRpb25SZXF1",
        "ZXN0Gh8udG9wYWwuR2V0TGFzdEV4Y2VwdGlvblJlc3BvbnNlEkEKCkltcG9y",
        "dERhdGESGC50b3BhbC5JbXBvcnREYXRhUmVxdWVzdBoZLnRvcGFsLkltcG9y",
        "dERhdGFSZXNwb25zZRJcChNJbXBvcnRFbWVyZ2VuY3lDb2RlEiEudG9wYWwu",
        "SW1wb3J0RW1lcmdlbmN5Q29kZVJlcXVlc3QaIi50b3BhbC5JbXBvcnRFbWVy",
        "Z2VuY3lDb2RlUmVzcG9uc2USXwoUUmVnaXN0ZXJNb2JpbGVBY2Nlc3MSIi50",
        "b3BhbC5SZWdpc3Rlck1vYmlsZUFjY2Vzc1JlcXVlc3QaIy50b3BhbC5SZWdp",
        "c3Rlck1vYmlsZUFjY2Vzc1Jlc3BvbnNlEmUKFlVucmVnaXN0ZXJNb2JpbGVB",
        "Y2Nlc3MSJC50b3BhbC5VbnJlZ2lzdGVyTW9iaWxlQWNjZXNzUmVxdWVzdBol",
        "LnRvcGFsLlVucmVnaXN0ZXJNb2JpbGVBY2Nlc3NSZXNwb25zZRJlChZHZXRM",
        "aWNlbnNlRGF0YUJ5RGlhbG9nEiQudG9wYWwuR2V0TGljZW5zZURhdGFCeURp",
        "YWxvZ1JlcXVlc3QaJS50b3BhbC5HZXRMaWNlbnNlRGF0YUJ5RGlhbG9nUmVz",
        "cG9uc2USbgoZR2V0TG9jTGljZW5zZURhdGFCeURpYWxvZxInLnRvcGFsLkdl",
        "dExvY0xpY2Vuc2VEYXRhQnlEaWFsb2dSZXF1ZXN0GigudG9wYWwuR2V0TG9j",
        "TGljZW5zZURhdGFCeURpYWxvZ1Jlc3BvbnNlEnEKGkdldExpY2Vuc2VHVUlM",
        "YXN0RXhjZXB0aW9uEigudG9wYWwuR2V0TGljZW5zZUdVSUxhc3RFeGNlcHRp",
        "b25SZXF1ZXN0GikudG9wYWwuR2V0TGljZW5zZUdVSUxhc3RFeGNlcHRpb25S",
        "ZXNwb25zZRJiChVHZXRMaWNlbnNlRGF0YUZyb21XZWISIy50b3BhbC5HZXRM",
        "aWNlbnNlRGF0YUZyb21XZWJSZXF1ZXN0GiQudG9wYWwuR2V0TGljZW5zZURh",
        "dGFGcm9tV2ViUmVzcG9uc2USVgoRR2V0TG96YWxpemVkRXJyb3ISHy50b3Bh",
        "bC5HZXRMb3phbGl6ZWRFcnJvclJlcXVlc3QaIC50b3BhbC5HZXRMb3phbGl6",
        "ZWRFcnJvclJlc3BvbnNlElwKE1Nob3dFbWVyZ2VuY3lEaWFsb2cSIS50b3Bh",
        "bC5TaG93RW1lcmdlbmN5RGlhbG9nUmVxdWVzdBoiLnRvcGFsLlNob3dFbWVy",
        "Z2VuY3lEaWFsb2dSZXNwb25zZRJlChZTaG93TG9jRW1lcmdlbmN5RGlhbG9n",
        "EiQudG9wYWwuU2hvd0xvY0VtZXJnZW5jeURpYWxvZ1JlcXVlc3QaJS50b3Bh",
        "bC5TaG93TG9jRW1lcmdlbmN5RGlhbG9nUmVzcG9uc2VCEKoCDVRvcGFsLkxp",
        "Y2Vuc2ViBnByb3RvMw=="
      };
      // Convert.FromBase64String throws FormatException on a malformed payload, and that exception
      // surfaces through the type initializer. The empty FileDescriptor array means no other proto
      // files are imported. In the outer GeneratedClrTypeInfo, the two nulls stand for no
      // top-level enums and no extensions. The nested array has 32 entries, pairing 16 requests
      // with their responses, and it is matched by position to the messages in the descriptor, so
      // its order must follow theirs exactly. In each entry, the seven arguments are the CLR type,
      // its static Parser, property names in field-number order, then no oneofs, nested enums,
      // extensions or nested messages. For example, OpenSessionRequest binds its two fields to the
      // Session and LicenseFilename properties. A null name list, as for EmptyRequest,
      // CloseSessionRequest and GetLastExceptionRequest, declares a message with no fields. A name
      // that matches no property on the class makes accessor creation fail during this call.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(global::System.Convert.FromBase64String(string.Concat(descriptorData)),
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.EmptyRequest), global::Obbenix.License.EmptyRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.EmptyResponse), global::Obbenix.License.EmptyResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.OpenSessionRequest), global::Obbenix.License.OpenSessionRequest.Parser, new[]{ "Session", "LicenseFilename" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.OpenSessionResponse), global::Obbenix.License.OpenSessionResponse.Parser, new[]{ "Result", "Session" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.CloseSessionRequest), global::Obbenix.License.CloseSessionRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.CloseSessionResponse), global::Obbenix.License.CloseSessionResponse.Parser, new[]{ "Result" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.QueryPropertyRequest), global::Obbenix.License.QueryPropertyRequest.Parser, new[]{ "Query" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.QueryPropertyResponse), global::Obbenix.License.QueryPropertyResponse.Parser, new[]{ "Result", "Value" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.GetLastExceptionRequest), global::Obbenix.License.GetLastExceptionRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.GetLastExceptionResponse), global::Obbenix.License.GetLastExceptionResponse.Parser, new[]{ "Result", "HelpCtx", "Msg" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.ImportDataRequest), global::Obbenix.License.ImportDataRequest.Parser, new[]{ "Data" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.ImportDataResponse), global::Obbenix.License.ImportDataResponse.Parser, new[]{ "Result" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.ImportEmergencyCodeRequest), global::Obbenix.License.ImportEmergencyCodeRequest.Parser, new[]{ "EmergencyCode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.ImportEmergencyCodeResponse), global::Obbenix.License.ImportEmergencyCodeResponse.Parser, new[]{ "Result" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.RegisterMobileAccessRequest), global::Obbenix.License.RegisterMobileAccessRequest.Parser, new[]{ "ComputerName", "InstallationCode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.RegisterMobileAccessResponse), global::Obbenix.License.RegisterMobileAccessResponse.Parser, new[]{ "Result" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.UnregisterMobileAccessRequest), global::Obbenix.License.UnregisterMobileAccessRequest.Parser, new[]{ "ComputerName", "InstallationCode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.UnregisterMobileAccessResponse), global::Obbenix.License.UnregisterMobileAccessResponse.Parser, new[]{ "Result" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.GetLicenseDataByDialogRequest), global::Obbenix.License.GetLicenseDataByDialogRequest.Parser, new[]{ "Wnd", "Connection", "License", "NewLicense" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.GetLicenseDataByDialogResponse), global::Obbenix.License.GetLicenseDataByDialogResponse.Parser, new[]{ "Result", "Connection", "License", "NewLicense" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.GetLocLicenseDataByDialogRequest), global::Obbenix.License.GetLocLicenseDataByDialogRequest.Parser, new[]{ "Wnd", "LocalizationXml", "Connection", "License", "NewLicense" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.GetLocLicenseDataByDialogResponse), global::Obbenix.License.GetLocLicenseDataByDialogResponse.Parser, new[]{ "Result", "Connection", "License", "NewLicense" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.GetLicenseGUILastExceptionRequest), global::Obbenix.License.GetLicenseGUILastExceptionRequest.Parser, new[]{ "Message", "HelpContext" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.GetLicenseGUILastExceptionResponse), global::Obbenix.License.GetLicenseGUILastExceptionResponse.Parser, new[]{ "Result", "Message", "HelpContext" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.GetLicenseDataFromWebRequest), global::Obbenix.License.GetLicenseDataFromWebRequest.Parser, new[]{ "Wnd", "Connection", "License", "NewLicense" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.GetLicenseDataFromWebResponse), global::Obbenix.License.GetLicenseDataFromWebResponse.Parser, new[]{ "Result", "Connection", "License", "NewLicense" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.GetLozalizedErrorRequest), global::Obbenix.License.GetLozalizedErrorRequest.Parser, new[]{ "Wnd", "LocalizationXml", "ErrorCode", "ErrorContent" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.GetLozalizedErrorResponse), global::Obbenix.License.GetLozalizedErrorResponse.Parser, new[]{ "Result", "ErrorContent" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.ShowEmergencyDialogRequest), global::Obbenix.License.ShowEmergencyDialogRequest.Parser, new[]{ "Wnd", "InstallationCode", "EmergencyCode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.ShowEmergencyDialogResponse), global::Obbenix.License.ShowEmergencyDialogResponse.Parser, new[]{ "Result", "InstallationCode", "EmergencyCode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.ShowLocEmergencyDialogRequest), global::Obbenix.License.ShowLocEmergencyDialogRequest.Parser, new[]{ "Wnd", "LocalizationXml", "InstallationCode", "EmergencyCode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Obbenix.License.ShowLocEmergencyDialogResponse), global::Obbenix.License.ShowLocEmergencyDialogResponse.Parser, new[]{ "Result", "InstallationCode", "EmergencyCode" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
