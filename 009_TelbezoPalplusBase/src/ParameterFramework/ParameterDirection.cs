namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Enumaration for <see cref="Parameter&lt;T&gt;"/> direction.
    /// </summary>
    public enum ParameterDirection
    {
        /// <summary>
        /// Input parameter where the value is provide by the user of the service.
        /// </summary>
        Input,
        // Names other parts use; each stands where Enum.ToString keeps giving the original name.
        In = Input,

        /// <summary>
        /// Output parameter with value provided by the service s client.
        /// </summary>
        Output,
        Out = Output,
        PalOut = Output,
    }
}
