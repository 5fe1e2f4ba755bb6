namespace ZaldaTor
{
    /// <summary>
	/// Defines a client for calling API methods.
	/// </summary>
    public interface IRayClient
    {
        /// <summary>
        /// Excecutes the specified request.
        /// </summary>
        /// <typeparam name="T">Type of the response object.</typeparam>
        /// <param name="request">The request.</param>
        /// <returns>A response object containing both parsed result and original response.</returns>
        T Excecute<T>(IRayRequest<T> request) where T : RayResponse;

        /// <summary>
        /// Excecutes the specified request.
        /// </summary>
        /// <typeparam name="T">Type of the response object.</typeparam>
        /// <param name="request">The request.</param>
        /// <param name="session">The session token.</param>
        /// <returns>A response object containing both parsed result and original response.</returns>
        T Excecute<T>(IRayRequest<T> request, string session) where T : RayResponse;
    }
}
