namespace Telbezo.Palplus.Integration.Controls.Wpf
{
   /// <summary>
   /// Enables simple access to gradient colors for positions.
   /// </summary>
   public enum StatusColorGradient
   {
      /// <summary>
      /// The start color.
      /// </summary>
      Start,

      /// <summary>
      /// The stop color.
      /// </summary>
      Stop
   }
}
