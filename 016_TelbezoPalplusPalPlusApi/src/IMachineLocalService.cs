namespace Telbezo.Palplus.PalPlusApi
{
    using System;
    using Telbezo.Palplus.Base.Session;
    #region Using Directives

    #endregion

    /// <summary>
    /// The basic functionality of a machine
    /// </summary>
    public interface IMachineLocalService : IService
    {
        /// <summary>
        /// Handles the changes in the state of a client.
        /// </summary>
        event EventHandler<ClientSessionEventArgs> ClientStateChanged;

        /// <summary>
        /// Aborts the current activities.
        /// </summary>
        void AbortActivities();

        /// <summary>
        /// Opens the client session.
        /// </summary>
        /// <remarks>
        /// During opening of a new session, the session will be prepared. 
        /// The preparation may succeed or fail.
        /// E.g. OOB devices will be connected (if any).
        /// 
        /// The last session that is opened will be in read-write state.
        /// All other sessions will be in read-only state.
        /// 
        /// It is also possible, that another client's session, which has been
        /// opened before this client' session, is still in read-write state.
        /// </remarks>
        /// <param name="clientId">The client id.</param>
        /// <param name="clientLocation">Specifies from where the client is connected.</param>
        /// <param name="role">The role of the user to log in.</param>
        /// <param name="description">The description to provide when logging in.</param>
        void OpenClientSession(Guid clientId, ClientLocation clientLocation, string role, string description);

        /// <summary>
        /// Checks if instance can open or prepare client session
        /// </summary>
        /// <param name="clientId">The id of the client who wishes to open session..</param>
        /// <param name="role">The role of the user to log in.</param>
        /// <returns>True if the user could open / prepare client session</returns>
        bool CanOpenClientSession(Guid clientId, string role);

        /// <summary>
        /// Checks if this master can open or prepare client session
        /// </summary>
        /// <param name="clientId">The identifier of the client open or prepare session request.</param>
        /// <param name="role">The role of the user to log in.</param>
        /// <param name="information">Holds a description of why the request was not granted.</param>
        /// <returns>True if the user could open / prepare client session</returns>
        bool CanOpenClientSession(Guid clientId, string role, out string information);

        /// <summary>
        /// Closes the client session.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        void CloseClientSession(Guid clientId);

        /// <summary>
        /// Initializes the robot for :
        /// <list type="bullet">
        ///     <item>all : all robots on the bus</item>
        ///     <item>left : the missing robot of a dual arm instrument</item>
        ///     <item>right : the missing robot of a dual arm instrument</item>
        ///     <item>single : not enough but not sure if dual or single arm</item>
        /// </list>
        /// </summary>
        void InitializeRobot();

        /// <summary>
        /// Decrypt data
        /// </summary>
        /// <param name="encryptedData">The data to decrypt</param>
        /// <returns>The decrypted data</returns>
        byte[] DecryptData(EncryptedData encryptedData);
    }
}
