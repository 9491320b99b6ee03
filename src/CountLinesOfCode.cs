/*
 * Prints the total line count, blank lines included, of all files matching a pattern anywhere
 * under the current directory.
 */
using System.Linq;

class CountLinesOfCode {
    static void Main(string[] args) {
        string filter = "*.cs";
        // Only the first argument is used, as the search pattern in place of the default.
        if (args.Length != 0) { filter = args[0]; }
        // With no matching files, the sum is zero.
        System.Console.WriteLine
        (
          System.Linq.Enumerable.Sum
          (
             from f in System.IO.Directory.GetFiles(System.Environment.CurrentDirectory,filter,System.IO.SearchOption.AllDirectories)
             select System.IO.File.ReadAllLines(f).Length
          )
        );
    }
}
