/*
 * Holds a hot option's title, subtitle and date range, and passes applied dates on to a shared
 * cost center options view model. Executing ApplyCommand runs OnApply, which copies DateFrom and
 * DateUntil into CostCenterOptions. While the view model is activated, each completed apply then
 * invokes the options' OkCommand, so the dates are already in place when that command runs.
 * Subclasses customize behaviour by overriding OnClose and OnApply.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Base;
using Obbenix.Fa.Client.Framework.Framework.Context;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.HotOptions
{
    public class HotOptionViewModel : ViewModelBase
    {
        [Reactive]
        public string Title { get; protected set; }

        [Reactive]
        public DateTime DateFrom { get; set; }

        [Reactive]
        public DateTime DateUntil { get; set; }

        [Reactive]
        public string Subtitle { get; protected set; }

        protected CostCenterOptionsViewModel CostCenterOptions { get; }
        public ReactiveCommand<Unit, Unit> CloseCommand { get; }
        public ReactiveCommand<Unit, Unit> ApplyCommand { get; }

        /// <summary>
        /// Each instance gets a fresh GUID, so two hot options with equal titles still have
        /// distinct identifiers.
        /// </summary>
        public string Id { get; } = Guid.NewGuid().ToString();

        public HotOptionViewModel(CostCenterOptionsViewModel options)
        {
            CostCenterOptions = options;
            Title = "Empty Title";
            Subtitle = "Empty Subtitle";

            CloseCommand = ReactiveCommand.Create(OnClose);
            ApplyCommand = ReactiveCommand.Create(OnApply);
        }

        protected override void OnWhenActivated(CompositeDisposable disposable)
        {
            base.OnWhenActivated(disposable);

            ApplyCommand
               .InvokeCommand(CostCenterOptions.OkCommand)
               .DisposeWith(disposable);
        }

        protected virtual void OnClose()
        {
        }

        protected virtual void OnApply()
        {
            CostCenterOptions.DateFrom = DateFrom;
            CostCenterOptions.DateUntil = DateUntil;
        }
    }
}
