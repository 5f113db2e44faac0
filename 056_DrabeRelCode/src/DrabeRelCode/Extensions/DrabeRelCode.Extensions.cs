using System;
using System.Collections.Generic;
using Torsavex.Licensing;

namespace DrabeRelCode.Extensions {

/// <summary><see cref="TorsavexLicenseContext"/> that supplies the default context name.</summary>
sealed class DefaultLicenseContext : TorsavexLicenseContext {
public override string ContextName {
get {
return kysykl.gknwmm(kytdko.bpqyoa("", 58828), kytdkl.bpqynq(729));
}
}
public DefaultLicenseContext() {
}
}
}

namespace Torsavex.Licensing {
using System;
using DrabeRelCode.Extensions;
/// <summary>A license provider that reads license keys from the system registry.</summary>

class RegistryLicenseProvider: TorsavexLicenseProvider {
private kysyba licenseValidator;
/// <summary>Initializes a new instance of the <see cref="Torsavex.Licensing.RegistryLicenseProvider"/>.</summary>
public RegistryLicenseProvider(): base() {
}
/// <summary>Gets the license for the specified <paramref name="context"/>, <paramref name="type"/>, and <paramref name="instance"/>.</summary> <param name="context">The license context.</param> <param name="type">The <see cref="System.Type"/>.</param> <param name="instance">The <see cref="object"/> instance.</param> <returns> A valid license or null.</returns>
public override ILicense GetLicense(ILicenseContext context, Type type, object instance) {
ILicense retVal = null;

try {
string key = context.LoadLicenseKey (type);

if (key != null)
retVal = this.ValidateLicenseKey (key, context, type, instance);

if (retVal == null) {
key = this.ReadRegistryKey (type, instance);
if (key != null)
retVal = this.ValidateLicenseKey (key    , context, type, instance);
}

if (retVal != null)
context.SaveLicenseKey (type    , key);
}
catch (Exception e) {
if (e is TorsavexLicenseException)
throw;
throw new TorsavexLicenseException (type, instance, e.Message , e);
}

return retVal;
}
/// <summary>Validates the license key.</summary> <param name="licenseKey">The license key.</param> <param name="context">The license context.</param> <param name="type">The <see cref="System.Type"/>.</param> <param name="instance">The <see cref="object"/> being licensed.</param>
protected virtual ILicense ValidateLicenseKey(string licenseKey, ILicenseContext context, Type type, object instance) {
return  this.GetLicenseValidator (licenseKey).piiomn (licenseKey, context, type, instance);
}
/// <summary>Gets the registry key.</summary> <param name="type">Type of the assembly.</param> <param name="instance">The instance.</param>
protected virtual string GetRegistryKey(Type type, object instance) {
RegistryKeys keys = new RegistryKeys();
return keys.GetLicenseKey(type.Assembly);
}
private string ReadRegistryKey(Type type, object instance) {
try {
return this.GetRegistryKey(type    , instance);
    }
    catch (Exception ex) {
    throw new TorsavexLicenseException (kysykl.gknwmm(kytdko.bpqyoa("", 59148), kytdkl.bpqynq(101)), ex);
    }
    }
private kysyba GetLicenseValidator(string licenseKey) {
    kysyba context =     licenseValidator;
    if (context == null)
    licenseValidator = kysyba.noqqrz (licenseKey);
    return licenseValidator ;
    }
    internal static int ComputeCode(int value) {
    	switch (((kytdkl.bpqynq(730) ^ kytdkl.bpqynq(731)) - ~value) + kytdkl.bpqynq(732)) {
    case 0: return ((kytdkl.bpqynq(733) >> kytdkl.bpqynq(2)) - kytdkl.bpqynq(734)) ^ kytdkl.bpqynq(735);
    case 1: return ~((((kytdkl.bpqynq(736) + kytdkl.bpqynq(737)) ^ kytdkl.bpqynq(738)) >> kytdkl.bpqynq(9)) - kytdkl.bpqynq(739));
    case 3: return (((kytdkl.bpqynq(740) + kytdkl.bpqynq(741)) ^ kytdkl.bpqynq(742)) >> kytdkl.bpqynq(20));
    case 15: return ((kytdkl.bpqynq(743) >> kytdkl.bpqynq(20)));
    case 12: return ( (kytdkl.bpqynq(744) + kytdkl.bpqynq(745)) >> kytdkl.bpqynq(20));
    case 10: return ~-(kytdkl.bpqynq(746) >> kytdkl.bpqynq(48));
    case 7: return (~kytdkl.bpqynq(747) - kytdkl.bpqynq(748)) >> kytdkl.bpqynq(9);
    case 4: return kytdkl.bpqynq(749) ^ kytdkl.bpqynq(750);
    case 5: return kytdkl.bpqynq(751) + kytdkl.bpqynq(752) - kytdkl.bpqynq(753) + kytdkl.bpqynq(754);
    }
    return kytdkl.bpqynq(755) + kytdkl.bpqynq(756) - kytdkl.bpqynq(757);

    }
    }

/// <summary>A type that provides configuration information for the reporting service.</summary>
class TorsavexReportingConfiguration {
private string serviceUrl;
private string apiKey;
private string apiVersion;
private int retryCount;
private int tokenSeed;
public TorsavexReportingConfiguration() {
this.RetryCount = kytdkl.bpqynq(20);
}
public string ServiceUrl {
get {
return this.serviceUrl;
}
set {
this.serviceUrl = value;
}
}
public string ApiKey {
get {
return this.apiKey;
}
set {
this.apiKey = value;
}
}
public string ApiVersion {
get {
return this.apiVersion;
}
set {
this.apiVersion = value;
}
}
public int RetryCount {
get {
return this.retryCount;
}
set {
this.retryCount = value;
}
}
public int TokenSeed {
get {
return this.tokenSeed;
}
set {
this.tokenSeed = value;
}
}
}
}

namespace DrabeRelCode.Extensions {
/// <summary>A report section that represents the environment from which a report was generated.</summary>

sealed class EnvironmentReportSection: ReportSection {
private Torsavex.Licensing.EnvironmentReportOptions options;
/// <summary>Initializes a new instance of the <see cref="DrabeRelCode.Extensions.EnvironmentReportSection"/> with the specified <paramref name="options"/> value.</summary> <param name="report"> Report to which this section belongs.</param> <param name="options"> Options which determine information collected about the environment.</param>

public EnvironmentReportSection(kysyae report, EnvironmentReportOptions options): base (report) {
this.options = options;
}
/// <summary>Collects the environment information into the owning report.</summary>

public override void Analyze() {
IEnvironmentInformation environmentInformation =     LicenseServices.Current.GetService (typeof(IEnvironmentInformation)) as IEnvironmentInformation;

if (environmentInformation != null) {
Report.xiqfwn(kysykl.gknwmm(kytdko.bpqyoa("", 60311), kytdkl.bpqynq(767)), environmentInformation.ApplicationName);
Report.xiqfwn(kysykl.gknwmm(kytdko.bpqyoa("", 61549), kytdkl.bpqynq(768)), environmentInformation.ApplicationVersion);
    }

Report.xiqfwl(kysykl.gknwmm(kytdko.bpqyoa("", 58038), kytdkl.bpqynq(376)), Environment.Is64BitProcess);
Report.xiqfwl(kysykl.gknwmm(kytdko.bpqyoa("", 62321), kytdkl.bpqynq(769)), System.Diagnostics.Debugger.IsAttached);
Report.xiqfwl(kysykl.gknwmm(kytdko.bpqyoa("", 60435), kytdkl.bpqynq(770)), kysyaj.ovssrm (System.Diagnostics.Process.GetCurrentProcess(), this.options.CollectLoadeModules));
}
}
}

namespace DrabeRelCode.Extensions {
/// <summary>Represents a report section that provides report information.</summary>

abstract partial class ReportSection: kysxyx {
private kysyae owner;
private readonly List <kysyae> subReports;
/// <summary>Performs the actual analysis of this report section.</summary>
public abstract void Analyze();
/// <summary>Gets a list of sub-reports included in this report section.</summary>
public List <kysyae> SubReports {
get {
return this.subReports;
}
}
/// <summary>Gets a reference to the report that owns this section.</summary> <value>The report.</value>
public kysyae Report {
get {
return this.owner;
}
}
/// <summary>Initializes a new instance of the <see cref="DrabeRelCode.Extensions.ReportSection"/> class.</summary> <param name="report"> Owner of this report section.</param>

public ReportSection(kysyae report) {
this.owner = report;
this.subReports = new List<kysyae> ();
}
/// <summary>Adds the sub-reports to the specified <paramref name="report"/> if there is at least one.</summary> <param name="report"> The report.</param>

protected void AddSubReportsTo(kysyae report) {
if (this.SubReports.Count > 0)
report.xiqfwl(kysykl.gknwmm(kytdko.bpqyoa("", 58061), kytdkl.bpqynq(771)), this.SubReports);
}
/// <summary>Creates a report from the specified <paramref name="exception"/> and adds it to the sub-reports.</summary> <param name="exception"> The error to report.</param>

protected void AddExceptionReport(Exception exception) {
try {
SubReports.Add(kysyaj.ovssrj (exception, false, true));
}
catch (Exception e) {
}
}
}

/// <summary>Represents a report section that enumerates known build-related information for the host product.</summary>

sealed class HostBuildReportSection: ReportSection {
/// <summary>Initializes a new instance of the <see cref="DrabeRelCode.Extensions.HostBuildReportSection"/> class.</summary> <param name="report"> The owning report.</param>

public HostBuildReportSection(kysyae report): base (report) {
}
/// <summary>Adds the build-related information to the owning report.</summary>

public override void Analyze() {
string[] buildProperties = new string[] {
kysykl.gknwmm(kytdko.bpqyoa("", 57942), kytdkl.bpqynq(775)),
kysykl.gknwmm(kytdko.bpqyoa("", 59458), kytdkl.bpqynq(776)),
kysykl.gknwmm(kytdko.bpqyoa("", 61765), kytdkl.bpqynq(777)),
kysykl.gknwmm(kytdko.bpqyoa("", 57816), kytdkl.bpqynq(778)),
kysykl.gknwmm(kytdko.bpqyoa("", 59362), kytdkl.bpqynq(779)),
kysykl.gknwmm(kytdko.bpqyoa("", 61906), kytdkl.bpqynq(780)),
kysykl.gknwmm(kytdko.bpqyoa("", 60857), kytdkl.bpqynq(781)),
kysykl.gknwmm(kytdko.bpqyoa("", 61355), kytdkl.bpqynq(782))
};
this.Report.xiqfwk (kysykl.gknwmm(kytdko.bpqyoa("", 57789), kytdkl.bpqynq(783)), this.hqxalt(buildProperties, kysykl.gknwmm(kytdko.bpqyoa("", 63477), kytdkl.bpqynq(784))));
}
}

/// <summary>Represents a report section that enumerates further build-related information for the host product.</summary>

sealed class HostDetailsReportSection: ReportSection {
/// <summary>Initializes a new instance of the <see cref="DrabeRelCode.Extensions.HostDetailsReportSection"/> class.</summary> <param name="report"> The owning report.</param>

public HostDetailsReportSection(kysyae report): base (report) {
}
/// <summary>Adds the build-related information to the owning report.</summary>

public override void Analyze() {
string[] buildProperties = new string[]
{
kysykl.gknwmm(kytdko.bpqyoa("", 57732), kytdkl.bpqynq(785)),
kysykl.gknwmm(kytdko.bpqyoa("", 62859), kytdkl.bpqynq(786)),
kysykl.gknwmm(kytdko.bpqyoa("", 62158), kytdkl.bpqynq(787)),
kysykl.gknwmm(kytdko.bpqyoa("", 63726), kytdkl.bpqynq(788)),
kysykl.gknwmm(kytdko.bpqyoa("", 62422), kytdkl.bpqynq(789)),
kysykl.gknwmm(kytdko.bpqyoa("", 58695), kytdkl.bpqynq(790)),
kysykl.gknwmm(kytdko.bpqyoa("", 57450), kytdkl.bpqynq(791)),
kysykl.gknwmm(kytdko.bpqyoa("", 57387), kytdkl.bpqynq(792)),
kysykl.gknwmm(kytdko.bpqyoa("", 62445), kytdkl.bpqynq(793)),
kysykl.gknwmm(kytdko.bpqyoa("", 63647), kytdkl.bpqynq(794)),
kysykl.gknwmm(kytdko.bpqyoa("", 57959), kytdkl.bpqynq(795)),
kysykl.gknwmm(kytdko.bpqyoa("", 58251), kytdkl.bpqynq(796)),
kysykl.gknwmm(kytdko.bpqyoa("", 62273), kytdkl.bpqynq(797)),
kysykl.gknwmm(kytdko.bpqyoa("", 58589), kytdkl.bpqynq(798))
};
this.Report.xiqfwk (kysykl.gknwmm(kytdko.bpqyoa("", 58030), kytdkl.bpqynq(799)), this.hqxalt(buildProperties, kysykl.gknwmm(kytdko.bpqyoa("", 61565), kytdkl.bpqynq(800))));
}
}
}
