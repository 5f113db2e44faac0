/*
 * Opens modal property editors for report jobs, reports, attachments and report creation. Each
 * method builds a settings view model through the calling view model, wraps it in a
 * BladeViewModel, and awaits ShowModalSettings. It returns that call's boolean result. Both view
 * models are disposed only after the modal has closed.
 */
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Functions.CreateReport;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportJob;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Common
{
  public static class SideBladePropertiesHelper
  {

    /// <summary>
    /// The blade is disposed first and the settings view model after it, because the using blocks
    /// are nested. Both stay alive until the awaited modal completes.
    /// </summary>
    public static async Task<bool> OpenReportJobProperties(ViewModelBase viewModel, Guid jobId, string name)
    {
      using (ReportJobPropertiesViewModel settingsVm = viewModel.CreateViewModel(() => new ReportJobPropertiesViewModel(jobId, name), false))
      {
        using (var bladeVm = viewModel.CreateViewModel(() => new Obbenix.Fa.Client.Framework.Presentation.Common.FormsViewModels.BladeViewModel(settingsVm, ReportingLocalization.Blade_Properties, name), false))
        {
          return await viewModel.ShowModalSettings(bladeVm);
        }
      }
    }

    public static async Task<bool> OpenReportProperties(ViewModelBase viewModel, Guid reportId, string name)
    {
      using (ReportPropertiesViewModel settingsVm = viewModel.CreateViewModel(() => new ReportPropertiesViewModel(reportId, name), false))
      {
        using (var bladeVm = viewModel.CreateViewModel(() => new Obbenix.Fa.Client.Framework.Presentation.Common.FormsViewModels.BladeViewModel(settingsVm, ReportingLocalization.Blade_Properties, name), false))
        {
          return await viewModel.ShowModalSettings(bladeVm);
        }
      }
    }

    /// <summary>
    /// Uses the same pattern as the report methods, with the attachment id and title passed to
    /// AttachmentSettingsViewModel and the title also used as the blade caption.
    /// </summary>
    public static async Task<bool> OpenAttachmentProperties(ViewModelBase viewModel, Guid id, string title)
    {
      using (AttachmentSettingsViewModel settingsVm = viewModel.CreateViewModel(() => new AttachmentSettingsViewModel(id, title), false))
      {
        using (var bladeVm = viewModel.CreateViewModel(() => new Obbenix.Fa.Client.Framework.Presentation.Common.FormsViewModels.BladeViewModel(settingsVm, ReportingLocalization.Blade_Properties, title), false))
        {
          return await viewModel.ShowModalSettings(bladeVm);
        }
      }
    }

    public static async Task<bool> OpenCreateReportProperties(ViewModelBase viewModel, ReportItemViewModel reportItemViewModel, bool isDefault)
    {
      using (var vm = viewModel.CreateViewModel<CreateReportViewModel>(false))
      {
        // ReportItem and IsDefault are set before the blade wraps vm, so the settings view model
        // has them before the modal opens.
        vm.ReportItem = reportItemViewModel;
        vm.IsDefault = isDefault;
        // Unlike the other three methods, this one passes a literal title and an empty string
        // rather than a ReportingLocalization value and a caller-supplied name.
        using (var bladeVm = viewModel.CreateViewModel(() => new Obbenix.Fa.Client.Framework.Presentation.Common.FormsViewModels.BladeViewModel(vm, "Create report", ""), false))
        {
          return await viewModel.ShowModalSettings(bladeVm);
        }
      }
    }
  }
}
