using System.Collections.Generic;

namespace ZaldaTor.Utils
{
    /// <summary>
    /// String dictionary of request parameters that leaves out null or empty values.
    /// </summary>
    public class RayDictionary : Dictionary<string, string>
    {
        /// <summary>
        /// Adds a parameter, or sets it again; a null or empty value is left out.
        /// </summary>
        /// <param name="key">The parameter name.</param>
        /// <param name="value">The parameter value.</param>
        public new void Add(string key, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                this[key] = value;
            }
        }

        /// <summary>
        /// Adds every parameter whose name is not already here.
        /// </summary>
        /// <param name="parameters">The parameters to add.</param>
        public void AddAll(IDictionary<string, string> parameters)
        {
            foreach (KeyValuePair<string, string> parameter in parameters)
            {
                if (!ContainsKey(parameter.Key))
                {
                    Add(parameter.Key, parameter.Value);
                }
            }
        }
    }
}
