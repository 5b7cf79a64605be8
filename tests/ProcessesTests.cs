using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    public class ProcessesTests
    {
        [Fact]
        public void Main_PrintsAveragesOfSin2AndCos2SumsNearOne()
        {
            var start = new ProcessStartInfo("dotnet", "Processes.dll")
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (var program = Process.Start(start))
            {
                program.StandardInput.Close();
                var lines = program.StandardOutput.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries);
                program.WaitForExit();

                Assert.Equal(Environment.ProcessorCount, lines.Length);
                foreach (var line in lines)
                {
                    Assert.StartsWith("Output: ", line);
                    Assert.InRange(double.Parse(line.Substring("Output: ".Length)), 0.99, 1.01);
                }
            }
        }
    }
}
