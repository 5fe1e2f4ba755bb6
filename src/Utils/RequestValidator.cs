namespace ZaldaTor.Utils
{
    /// <summary>
    /// Checks request parameters before a call is sent.
    /// </summary>
    public static class RequestValidator
    {
        /// <summary>
        /// Throws when a required value is null or empty.
        /// </summary>
        /// <param name="name">The parameter name.</param>
        /// <param name="value">The parameter value.</param>
        /// <exception cref="RayHasNoRequiredParametersException">The value is null or empty.</exception>
        public static void ValidateRequired(string name, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new RayHasNoRequiredParametersException(name);
            }
        }
    }
}
