/*
 * Provides small dialog view models that close themselves by sending messages that carry their own
 * ViewModelId as sender. The settings dialog holds a title and a description and sends a
 * CloseMessage on close. The balance and cost center export dialogs each collect a Selection and a
 * Format. Confirming sends an export-changed message with both values and then closes. Closing
 * sends a dialog-specific close message before the generic CloseMessage.
 */
using DynamicData;

using ReactiveUI;
using ReactiveUI.Fody.Helpers;

using System;

using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;


namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit
{
    public class DashboardSettingsViewModel : ViewModelBase
    {
        public string Title { get; }
             /// <summary>
             /// Description can be reassigned after construction, while Title keeps the value
             /// passed to the constructor.
             /// </summary>
             public string Description { get; set; }

        public ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit> CloseCommand { get; }

        public DashboardSettingsViewModel(string title, string description)
        {
            this.Title = title;
            this.Description = description;

            // CloseCommand runs the same Close method that code can also call directly.
            this.CloseCommand = ReactiveCommand.Create(this.Close);
        }


        public void Close()
        {
            this.SendMessage(new CloseMessage(ViewModelId));
        }
    }

    public class BalanceExportViewModel : NavigatedViewModel
    {
        /// <summary>
        /// Selection and Format start as the shown strings and raise change notifications when they
        /// are set.
        /// </summary>
        [Reactive]
        public string Selection { get; set; } = "Filtered";
        [Reactive]
        public string Format { get; set; } = "XLSX";

        public ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit> OkCommand { get; }
        public ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit> CloseCommand { get; }

        public BalanceExportViewModel()
        {
            this.CloseCommand = ReactiveCommand.Create(this.Close);

            // Only OkCommand is wrapped with HandleExceptions(this); CloseCommand is not.
            this.OkCommand = ReactiveCommand.Create(() =>
            {
                // Selection and Format are read when OK runs, so the message carries their current
                // values rather than the initial defaults.
                this.SendMessage(new BalanceCockpitExportChangedMessage(ViewModelId, Selection, Format));
                Close();
            } ).HandleExceptions(this);
        }
        public void Close()
        {
            // The balance-specific close message goes out before the generic CloseMessage, so any
            // receiver of both sees them in that order.
            this.SendMessage(new BalanceCloseMessageExport(ViewModelId));
            this.SendMessage(new CloseMessage(ViewModelId));
        }
    }

    /// <summary>
    /// Both records pass SenderId on to BaseMessage as the sender.
    /// </summary>
    public record BalanceCockpitExportChangedMessage(Guid SenderId, string Selection, string Format) : BaseMessage(SenderId);
    public record BalanceCloseMessageExport(Guid SenderId) : BaseMessage(SenderId);


    public class CostCenterExportViewModel : NavigatedViewModel
    {
        [Reactive]
        public string Selection { get; set; } = "Filtered";
        [Reactive]
        public string Format { get; set; } = "XSLX";

        public ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit> OkCommand { get; }
        public ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit> CloseCommand { get; }

        public CostCenterExportViewModel()
        {
            this.CloseCommand = ReactiveCommand.Create(this.Close);

            this.OkCommand = ReactiveCommand.Create(() =>
            {

                // As in the balance dialog, the export message is sent before Close, so both close
                // messages follow it.
                this.SendMessage(new CockpitCostCentersExportChangedMessage(ViewModelId, Selection, Format));
                Close();
            }).HandleExceptions(this);
        }
        public void Close()
        {
            this.SendMessage(new CostCenterCloseMessageExport(ViewModelId));
            this.SendMessage(new CloseMessage(ViewModelId));
        }
    }

    public record CockpitCostCentersExportChangedMessage(Guid SenderId, string Selection, string Format) : BaseMessage(SenderId);
    public record CostCenterCloseMessageExport(Guid SenderId) : BaseMessage(SenderId);

}
