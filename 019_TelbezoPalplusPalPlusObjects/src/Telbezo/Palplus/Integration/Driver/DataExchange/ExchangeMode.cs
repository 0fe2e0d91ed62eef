namespace Telbezo.Palplus.Integration.Driver.DataExchange
{
    /// <summary>
    /// Available exchange modes for data exchange during method run.
    /// </summary>
    public enum ExchangeMode
    {
        /// <summary>
        /// Uninitialized state. No exchange mode is provided.
        /// This state is considered to be the uninitialized state and cannot be used to be set to any module. 
        /// It is used for the overall platform exchange mode to indicate that the whole platform has more than one exchange mode assigned (none of the bus participants is in sync).
        /// </summary>
        None,

        /// <summary>
        /// Request mode.
        /// The system is in this state when it waits for a software update to process an instruction request.
        /// This state is used as request trigger for the software.
        /// </summary>
        Request,

        /// <summary>
        /// Request done mode.
        /// The system is in this state after a software update when it waits for the next instruction request.
        /// This state is used as trigger for the system to send a new request.
        /// </summary>
        RequestDone,

        /// <summary>
        /// Result mode.
        /// The software is waiting for the result request instruction and the final update of the request-result data.
        /// </summary>
        Result,

        /// <summary>
        /// Update mode.
        /// The system is either waiting for the first instruction request of the method or currently updating the request-result data without triggering a data server post function.
        /// </summary>
        Update,

        /// <summary>
        /// Post mode.
        /// The software is waiting for the post instruction of the request-result data.
        /// </summary>
        Post,

        /// <summary>
        /// Custom mode.
        /// A custom mode is used to send data to a module outside of the defined interface. Can only be triggered manually.
        /// </summary>
        Custom = 100,

        /// <summary>
        /// Entire mode.
        /// A package holding entire methods, exchanged as a whole.
        /// </summary>
        Entire
    }
}
