using System.IO;

namespace ZaldaTor.Utils
{
    /// <summary>
    /// A file attachment that can be streamed into a request body; IsValid reports whether a file
    /// is actually present, and the file name, MIME type and length describe what Write sends.
    /// </summary>
    internal interface IFileItem
    {
        /// <summary>
        /// Gets whether this instance contains file or not.
        /// </summary>
        /// <returns>True if there is file. Otherwise false.</returns>
        bool IsValid();

        /// <summary>
        /// Gets the filename.
        /// </summary>
        /// <returns></returns>
        string GetFileName();

        /// <summary>
        /// Gets the MIME type.
        /// </summary>
        /// <returns></returns>
        string GetMimeType();

        /// <summary>
        /// Gets the length of the file.
        /// </summary>
        /// <returns></returns>
        long GetFileLength();

        /// <summary>
        /// Writes the specified output to a stream.
        /// </summary>
        /// <param name="output">The output.</param>
        void Write(Stream output);
    }
}
