/*
 * Runs the built console program under a pseudo-terminal, reads twenty integer lines printed after
 * a header, checks their ranges, then sends one keystroke and expects a zero exit code. Output is
 * read on a background task with a sixty-second limit, so a stalled program fails the test instead
 * of hanging it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace ConsoleApp1.Tests
{
    public class ProgramTests
    {
        [Fact]
        public async Task Main_PrintsTwentySmaValuesAndExitsOnAKey()
        {
            // Console.ReadKey needs a terminal, so the built program runs through script's pseudo-terminal.
            var start = new ProcessStartInfo("script", "-qec \"dotnet ConsoleApp1.dll\" /dev/null")
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using var process = Process.Start(start);
            try
            {
                var reading = Task.Run(() =>
                {
                    var values = new List<int>();
                    string line;
                    // Discards lines until one ends with the header. EndsWith still matches if
                    // other text precedes the header on that line.
                    while ((line = process.StandardOutput.ReadLine()) != null && !line.EndsWith("Sma Technical indicator point values:")) { }
                    // Stops after twenty values or at end of output. A non-numeric line makes
                    // int.Parse throw, which fails the awaited task.
                    while (values.Count < 20 && (line = process.StandardOutput.ReadLine()) != null)
                    {
                        values.Add(int.Parse(line));
                    }
                    return values;
                });
                var smaValues = await reading.WaitAsync(TimeSpan.FromSeconds(60));
                Assert.Equal(20, smaValues.Count);
                Assert.Equal(new[] { 0, 0, 0, 0 }, smaValues.GetRange(0, 4));
                Assert.All(smaValues.GetRange(4, 16), value => Assert.InRange(value, 0, 49));

                process.StandardInput.Write("x");
                process.StandardInput.Flush();
                Assert.True(process.WaitForExit(10000), "the program did not exit on a key");
                Assert.Equal(0, process.ExitCode);
            }
            finally
            {
                // Ends the whole process tree even when an assertion above throws.
                process.Kill(true);
            }
        }
    }
}
