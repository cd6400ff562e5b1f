using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace greenTechPlus.Tests
{
    /// <summary>
    /// The error screen Program shows when the game throws, in a process of its own: the tests'
    /// process already holds its one Game.
    /// </summary>
    public class ErrorScreenTests
    {
        [Fact]
        public void AMissingTextureShowsTheErrorScreenInsteadOfACrash()
        {
            // The build output with one texture that the start loads taken out of its Content.
            string build = Path.GetDirectoryName(typeof(Game1).Assembly.Location);
            string copy = Path.Combine(Path.GetTempPath(), "greenTechPlus-broken-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(copy);
            foreach (string file in Directory.GetFiles(build))
                File.Copy(file, Path.Combine(copy, Path.GetFileName(file)));
            foreach (string folder in Directory.GetDirectories(build))
            {
                if (Path.GetFileName(folder) != "Content")
                    Directory.CreateSymbolicLink(Path.Combine(copy, Path.GetFileName(folder)), folder);
            }
            foreach (string file in Directory.GetFiles(Path.Combine(build, "Content"), "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(copy, Path.GetRelativePath(build, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            File.Delete(Path.Combine(copy, "Content", "hdimages", "backgroundnogridsafezone.xnb"));

            ProcessStartInfo start = new ProcessStartInfo("dotnet", "greenTechPlus.dll") { WorkingDirectory = copy };
            start.Environment["ALSOFT_DRIVERS"] = "null";
            start.Environment["XDG_DATA_HOME"] = copy;
            using (Process game = Process.Start(start))
            {
                try
                {
                    // Without the error screen the program dies (a crash) within a few seconds.
                    Assert.False(game.WaitForExit(12000), "the program ended instead of showing the error screen: " + (game.HasExited ? game.ExitCode : 0));
                }
                finally
                {
                    if (!game.HasExited)
                        game.Kill();
                    game.WaitForExit();
                    Directory.Delete(copy, true);
                }
            }
        }
    }
}
