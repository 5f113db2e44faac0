/*
 * Holds one id and name pair for the Entities list; either value may be null.
 */
namespace Obbenix.Fa.Client.Framework.Framework.Dialogs;
public sealed record DialogEntityItem(string? Id, string? Name);
