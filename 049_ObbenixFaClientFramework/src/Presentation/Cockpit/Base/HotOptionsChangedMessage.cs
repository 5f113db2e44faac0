/*
 * Message carrying a date range, with SenderId passed on to BaseMessage; the cost-center options
 * view model sends it with its own ViewModelId when OK runs.
 */
namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Base;

using System;
using System.Reactive;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.HotOptions.Periods;
using Obbenix.Fa.Client.Framework.Common.Model;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.HotOptions;

public record HotOptionsChangedMessage(
    Guid SenderId,
    DateTime DateFrom,
    DateTime DateUntil)
    : BaseMessage(SenderId);
