namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;

/// <summary>
/// Method used to notify view model that is should cancel or resume report generation.
/// </summary>
public interface ICancellablePreview
{
    /// <summary>
    /// Cancel report preview.
    /// </summary>
    void CancelPreviewIfGenerating();

    /// <summary>
    /// Called when the user return to the Report generation tab. Resume report preview automatic refresh if he was generating.
    /// </summary>
    void ResumeAutoPreviewIfNeeded();
}
