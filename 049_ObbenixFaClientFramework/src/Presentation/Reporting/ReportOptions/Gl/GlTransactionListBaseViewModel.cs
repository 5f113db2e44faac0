/*
 * Shared options for ledger transaction list reports on the posting data view. They hold a date
 * range over "dateFrom" and "dateUntil", shown as a period hot option, a transaction-type filter
 * stored as "transactionTypeFID" and an empty extra title. The selectable transaction types are
 * rebuilt on localization, so their names follow the current language.
 */
using System.Collections.Generic;
using System.Linq;

using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions.Options.Periods;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Gl
{
    public abstract class GlTransactionListBaseViewModel : BaseReportOptionsViewModel
    {
        public override DataViewType DataViewType => DataViewType.Posting;

        [Reactive] public IReadOnlyCollection<TransactionType> AllTransactionValues { get; private set; }

        public DateRangeViewModel DateRange { get; }


        public GlTransactionListBaseViewModel()
        {
            // -1 is the Id of TransactionType.All, so by default the filter is set to all types.
            Options["transactionTypeFID"] = -1;
            Options["additionalTitle"] = string.Empty;
            DateRange = new DateRangeViewModel(this, "dateFrom", "dateUntil", null, null);
            AllTransactionValues = GetTransactionTypes();
        }

        protected override IReadOnlyList<BaseHotOptionViewModel> OnCreateStaticHotOptions()
        {
            return [.. base.OnCreateStaticHotOptions(), new PeriodHotOptionViewModel(this, DateRange),
            ];
        }

        protected override void OnLocalize()
        {
            // Names are read from ReportingLocalization when each instance is created, so
            // rebuilding the list picks up the new language.
            AllTransactionValues = GetTransactionTypes();
        }

        private IReadOnlyCollection<TransactionType> GetTransactionTypes()
        {
            return new List<TransactionType>
            {
                TransactionType.All,
                TransactionType.Compound,
                TransactionType.Invoice,
                TransactionType.Payment,
            };
        }
    }

    /// <summary>
    /// Each static property builds a new instance on every access. Two reads of TransactionType.All
    /// are therefore different objects, and the default reference equality treats them as unequal;
    /// compare by Id instead.
    /// </summary>
    public class TransactionType
    {
        private TransactionType(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; }
        public string Name { get; }

        public static TransactionType All => new TransactionType(-1, ReportingLocalization.TransactionType_All);
        public static TransactionType Compound => new TransactionType(2, ReportingLocalization.TransactionType_Compound);
        public static TransactionType Invoice => new TransactionType(3, ReportingLocalization.TransactionType_Invoice);
        public static TransactionType Payment => new TransactionType(4, ReportingLocalization.TransactionType_Payment);
    }
}
