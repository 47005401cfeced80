// Stand-in for the setups that the setup program downloads and runs: it "installs" by writing
// the registry value named in each /REG=<root>/<key>/<value name> argument of its command line
// (slashes: Mono drops the backslashes of a started program's arguments).
using Microsoft.Win32;

namespace StubSetup
{
    static class Program
    {
        static void Main(string[] args)
        {
            foreach (string arg in args)
            {
                if (arg.StartsWith("/REG="))
                {
                    string path = arg.Substring(5).Replace('/', '\\');
                    int last = path.LastIndexOf('\\');
                    Registry.SetValue(path.Substring(0, last), path.Substring(last + 1), "1");
                }
            }
        }
    }
}
