namespace gardelio.IO
{
    public static class PathExtensions
    {
        /// <summary>
        /// Whether two paths name the same folder or file: compared in full form, without
        /// trailing separators, and ignoring case on Windows. Two null or empty paths are equal;
        /// an empty path equals no other.
        /// </summary>
        public static bool PathsAreEqual(this string path, string otherPath)
        {
            if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(otherPath))
                return string.IsNullOrEmpty(path) && string.IsNullOrEmpty(otherPath);
            return string.Equals(IOHelper.NormalizePath(path), IOHelper.NormalizePath(otherPath), IOHelper.PathComparison);
        }
    }
}
