namespace IxtaVik
{
   /// <summary>
   /// Constraint handling on remove
   /// </summary>
   public enum TzRemoveConstraint
   {
      /// <summary>
      /// Leaves dependent rows untouched when the referenced row is removed.
      /// </summary>
      Ignore = 0,

      /// <summary>
      /// Resolve handling of dependent rows on remove.
      /// </summary>
      Resolve = 1,

      /// <summary>
      /// Handling used by most joins here.
      /// </summary>
      Auto = 2,

      /// <summary>
      /// Abort handling on remove.
      /// </summary>
      Abort = 3
   }
}
