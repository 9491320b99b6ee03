/*
 * Runs the built counter as a separate process inside a temporary folder tree and checks the
 * single number it prints for the default pattern, an explicit pattern, and a pattern that matches
 * nothing.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

public class CountLinesOfCodeTest {
    // Starts the built program the way a user does: with the folder to count as current directory.
    static string Run(string folder, params string[] args) {
        var start = new ProcessStartInfo("dotnet") { WorkingDirectory = folder, RedirectStandardOutput = true };
        start.ArgumentList.Add(Path.Combine(System.AppContext.BaseDirectory, "CountLinesOfCode.dll"));
        foreach (var arg in args) { start.ArgumentList.Add(arg); }
        using var process = Process.Start(start);
        // Reading all output before waiting keeps the child from blocking on a full redirected
        // pipe.
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        Assert.Equal(0, process.ExitCode);
        return output.Trim();
    }

    [Fact]
    public void PrintsTotalLinesOfMatchingFilesUnderTheFolder() {
        string folder = Directory.CreateTempSubdirectory().FullName;
        try {
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            File.WriteAllText(Path.Combine(folder, "a.cs"), "class A {\n}\n\n");
            File.WriteAllText(Path.Combine(folder, "sub", "b.cs"), "class B {\n}\n");
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "one\ntwo\n");
            File.WriteAllText(Path.Combine(folder, "sub", "more.txt"), "three\n");

            // With no argument only the .cs files count, including the one in sub: a.cs ends in
            // three newlines, counting its blank line, and b.cs in two, giving 5.
            Assert.Equal("5", Run(folder));
            // notes.txt adds two and sub/more.txt one, so 3.
            Assert.Equal("3", Run(folder, "*.txt"));
            Assert.Equal("0", Run(folder, "*.md"));
        } finally {
            // Deleting recursively in finally removes the tree even when an assertion fails.
            Directory.Delete(folder, true);
        }
    }
}
