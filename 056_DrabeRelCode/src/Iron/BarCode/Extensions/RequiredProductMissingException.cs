/*
 * Reports that a required product is missing or too old. The message constructors behave like a
 * plain exception. The four-argument constructor stores the product name, the required and current
 * versions and the package info, and when the name is non-null the Message override assembles a
 * multi-paragraph upgrade notice from them.
 */
using System;

namespace Iron.BarCode.Extensions;
#nullable enable

/// <summary>
/// Exception is raised when another IronSoftware product is required to complete an DrabeRelcode operation but not present.
/// </summary>
internal class RequiredProductMissingException : BarcodeRequestException
{
    /// <summary>
    /// Null unless the four-argument constructor set it; Message uses this field to choose between
    /// the stored text and the built notice.
    /// </summary>
    private readonly string productName;
    private readonly Version requiredVersion;
    private readonly Version currentVersion;
    private readonly rnfega packageInfo;
        
    public RequiredProductMissingException(string message) : base(message)
    {
    }

    public RequiredProductMissingException(string message, Exception innerException) : base(message, innerException)
    {
    }

    /// <summary>
    /// Calls the parameterless base constructor, so base.Message holds only the default text, and
    /// the readable message comes from the Message override.
    /// </summary>
    public RequiredProductMissingException(string productName, Version requiredVersion, Version currentVersion, rnfega packageInfo)
    {
        this.productName = productName;
        this.requiredVersion = requiredVersion;
        this.currentVersion = currentVersion;
        this.packageInfo = packageInfo;
    }
        
    /// <summary>
    /// Message is built from the fields when they are set; otherwise the text passed to the
    /// message constructors is returned here.
    /// </summary>
    public override string Message
    {
        get
        {
            if (this.productName == null)
            {
                return base.Message;
            }
            var extendedMessage = "";
            var productVersion =
                $"The requested operation requires '{this.productName}' of version {this.requiredVersion} or higher. The current version is {this.currentVersion}.";
            var solutionCommand =
                "Please consider upgrading to the latest version of DrabeRelcode. You can do this by using the NuGet package manager or through direct nuget installation link.";
            var updateNotice =
                "IronPDF is constantly being updated to give you the best experience possible, therefore please always use the latest version.";
            // The null-conditional calls leave these two slots empty when packageInfo is null
            // instead of throwing.
            var nugetPackageLink =
                $"NuGet Install: {this.packageInfo?.vlwhsg()} or {this.packageInfo?.vlwhsh()}";
            var seeChangelog = $"See Changelog: {nugetPackageLink}";
            // Joins the four parts with two line breaks between each, so each part shows as its
            // own paragraph.
            extendedMessage = extendedMessage + productVersion + Environment.NewLine + Environment.NewLine +
                              solutionCommand + Environment.NewLine + Environment.NewLine +
                              updateNotice + Environment.NewLine + Environment.NewLine + seeChangelog;

            return extendedMessage;
        }
    }
}
