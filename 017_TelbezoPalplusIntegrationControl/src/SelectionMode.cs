namespace Telbezo.Palplus.Integration.Controls
{
   /// <summary>
   /// Defines possible selection modes
   /// </summary>
   public enum SelectionMode
   {
      /// <summary>
      /// Single position
      /// </summary>
      Point,

      /// <summary>
      /// An area of tube positions
      /// </summary>
      Area
   }
}
