using System.Collections.Generic;

namespace ZaldaTor
{
    /// <summary>
	/// Represents a TOP Api request which can validate itself and return
	/// essential information about request.
	/// </summary>
	/// <typeparam name="T">Type of the response object.</typeparam>
    public interface IRayRequest<out T> where T : RayResponse
    {
        /// <summary>
        /// Gets the method name.
        /// </summary>
        /// <returns>API method name.</returns>
        string GetMethod();

        /// <summary>
        /// Gets the app key.
        /// </summary>
        /// <returns>Name of the app key.</returns>
        string GetAppKey();

        /// <summary>
        /// Gets the session.
        /// </summary>
        /// <returns>Name of the session.</returns>
        string GetSession();

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <returns>Dictionary of parameters.</returns>
        IDictionary<string, string> GetParameters();

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <returns>Dictionary of headr parameters.</returns>
        IDictionary<string, string> GetHeaderParameters();
        
        /// <summary>
        /// Validates this reqeust.
        /// </summary>
        /// <exception cref="RayHasNoRequiredParametersException">Throws when no required property is set.</exception>
        void Validate();
    }
}
