// Stand-in for the PCLStorage package (not served here): only PortablePath.Combine, which the app
// calls to build the local database's path, joining with System.IO.Path.
namespace PCLStorage
{
    public static class PortablePath
    {
        public static string Combine(params string[] paths)
        {
            return System.IO.Path.Combine(paths);
        }
    }
}
