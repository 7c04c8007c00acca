/*
 * Creates one shared instance on first use and, on first read of ApplicationPath, resolves the
 * directory of the executing assembly and caches it.
 */
using System.Reflection;
using System.Windows;
using System.IO;

namespace PatternBuilder.RegExpEditor
{
    public class DMEnvironment
    {
        private static DMEnvironment _this;

        public static DMEnvironment This
        {
            get
            {
                if (_this == null)
                {
                    _this = new DMEnvironment();
                }
                return _this;
            }
        }
        private string _ApplicationPath = string.Empty;
        public string ApplicationPath
        {
            get
            {
                // An empty string means the path has not been resolved yet, so the lookup normally
                // runs only once.
                if (_ApplicationPath == string.Empty)
                {
                    var path = Assembly.GetExecutingAssembly().Location;
                    _ApplicationPath = Path.GetDirectoryName(path);
                }
                // Path.GetDirectoryName can return null, and the ?? makes callers get an empty
                // string instead.
                return _ApplicationPath ?? string.Empty;
            }
        }
    }
}
