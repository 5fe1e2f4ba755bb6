using System;

namespace ZaldaTor
{
    /// <summary>
    /// Thrown when a required request parameter is null or empty.
    /// </summary>
    public class RayHasNoRequiredParametersException : Exception
    {
        /// <summary>
        /// Initializes a new instance naming the missing parameter.
        /// </summary>
        /// <param name="parameterName">Name of the missing parameter.</param>
        public RayHasNoRequiredParametersException(string parameterName)
            : base("Missing required parameter: " + parameterName)
        {
            ParameterName = parameterName;
        }

        /// <summary>
        /// Gets the name of the missing parameter.
        /// </summary>
        public string ParameterName { get; private set; }
    }
}
