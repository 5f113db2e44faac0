namespace IxtaVik
{
   /// <summary>
   /// Standard report languages (by name)
   /// </summary>
   public static class TzReportLanguagesNames
   {
      /// <summary>
      /// French standard reports (by name)
      /// </summary>
      public const string French = "Français Standard";

      /// <summary>
      /// English standard reports (by name)
      /// </summary>
      public const string English = "English Standard";
   }
}
