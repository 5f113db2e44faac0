/*
 * Evaluates a formula to a decimal or converts it to a string, and reports failures through an out
 * error text.
 */
namespace IxtaVik
{
    public interface IScriptManager
    {
        decimal Execute(string formula, out string error);
        string Convert(string formula, out string error);
        IMethodsProvider MethodsProvider { get; set; }
    }
}
