/*
 * Fixed string constants whose values equal their own names, for use as keys.
 */
namespace IxtaVik
{
  public class TzStrings
  {
   public const string RecurrentSettings = "RecurrentSettings";
   public const string executionDate = "executionDate";
   public const string checkIsExecuted = "checkIsExecuted";
   public const string dailyRounding = "dailyRounding";
   public const string sourceFilter = "sourceFilter";
  }
}
