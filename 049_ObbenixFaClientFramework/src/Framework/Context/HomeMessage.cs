/*
 * Signal with no payload, sent on the ReactiveUI message bus by ApplicationContext.Home.
 */
namespace Obbenix.Fa.Client.Framework.Framework.Context;

public record HomeMessage;
