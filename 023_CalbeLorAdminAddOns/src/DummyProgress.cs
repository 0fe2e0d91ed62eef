namespace CalbeLorAdmin.AddOns {
    /// <summary>
    /// Dummy progress class for background tasks
    /// </summary>
    internal class DummyProgress : IAsyncTaskProgress
    {
        #region Methods

        #region implementation
        /// <summary>
        /// update progress
        /// </summary>
        /// <param name="message">progress message</param>
        public void UpdateProgress(string message)
        {
        }

        /// <summary>
        /// update success message
        /// </summary>
        public void UpdateSuccess()
        {
        }

        /// <summary>
        /// update failed message
        /// </summary>
        /// <param name="errorMessage">error message</param>
        public void UpdateFailed(string errorMessage)
        {
        }
        #endregion
        #endregion
    }
}
