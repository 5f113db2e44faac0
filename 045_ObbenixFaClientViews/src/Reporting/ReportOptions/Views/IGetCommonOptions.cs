/*
 * Implemented by report option views that return their CommonOption values as an array.
 */
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

public interface IGetCommonOptions
{
    CommonOption[] GetCommonOptions();
}
