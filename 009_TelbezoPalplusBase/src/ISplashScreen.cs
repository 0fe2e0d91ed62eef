using System;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Defines an API to implement a splash screen.
    /// </summary>
    public interface ISplashScreen : IDisposable
    {
        /// <summary>
        /// Shows the splash screen.
        /// </summary>
        void Show();

        /// <summary>
        /// Hides the splash screen.
        /// </summary>
        void Hide();

        /// <summary>
        /// Gets or sets the progress indicator.
        /// </summary>
        int ProgressPercent { get; set; }

        /// <summary>
        /// Writes the specified text into the given slot.
        /// </summary>
        /// <param name="slotIndex">Slot index.</param>
        /// <param name="text">Text to write.</param>
        void Write(int slotIndex, string text);

        /// <summary>
        /// Clears the given slot.
        /// </summary>
        /// <param name="slotIndex">Slot index.</param>
        void Clear(int slotIndex);

        /// <summary>
        /// Clears all slots of text.
        /// </summary>
        void Clear();
    }
}
