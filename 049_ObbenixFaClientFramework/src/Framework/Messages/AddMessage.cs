/*
 * Carries a view model to be added, sent with an empty sender id.
 */
using System;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Framework.Messages;

public record AddMessage(ViewModelBase AddViewModel) : BaseMessage(Guid.Empty);
