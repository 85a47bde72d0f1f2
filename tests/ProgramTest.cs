/*
 * Runs the built program in its own dotnet process, in a fresh temporary directory, with the stub
 * site's file URI as its argument. It then checks that no chromedriver is left running, that the
 * output lines match exactly, and that the report holds every product detail in order.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using Xunit;

namespace SeleniumTask2.Tests {
    public class ProgramTest {
        [Fact]
        public void PrintsAndReportsTheFirstFiveStationeryProducts() {
            String site = Path.Combine(AppContext.BaseDirectory, "../../../../stubs/site/index.html");
            String work = Directory.CreateTempSubdirectory().FullName;
            DateTime started = DateTime.Now;
            ProcessStartInfo start = new ProcessStartInfo("dotnet") { WorkingDirectory = work, RedirectStandardOutput = true };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "SeleniumTask2.dll"));
            start.ArgumentList.Add(new Uri(Path.GetFullPath(site)).AbsoluteUri);
            Process program = Process.Start(start);
            // Reading all output before WaitForExit keeps the child from blocking on a full pipe,
            // and RemoveEmptyEntries drops the empty piece after the last newline.
            String[] lines = program.StandardOutput.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries);
            program.WaitForExit();
            // Only running processes are listed, so a chromedriver started since the test began
            // that is still alive fails this.
            Assert.Empty(Process.GetProcessesByName("chromedriver").Where(p => p.StartTime >= started));

            String[] details = {
                "Blue Ink Pen", "01/03/2024", "Pen", "$4.95",
                "Artist's Sketchbook", "15/07/2023", "Sketchbook", "$12.99",
                "A5 Lined Notebook", "02/11/2022", "Notebook", "$7.50",
                "Kid's \"Magic\" Crayons", "20/05/2024", "Crayons", "$9.00",
                "Brass Paper Clips", "08/09/2021", "Clips", "$3.25",
            };
            String titles = "Blue Ink Pen Artist's Sketchbook A5 Lined Notebook Kid's \"Magic\" Crayons Brass Paper Clips";
            Assert.Equal(details.Prepend(titles), lines);
            // On Windows the rooted second path wins; elsewhere it is not rooted, so it names one
            // file inside the working directory.
            String report = File.ReadAllText(Path.Combine(work, @"C:\Windows\Temp\TEReport.html"));
            int at = 0;
            foreach (String item in details) {
                // The stub report escapes text, so the quotes in the crayons title must be
                // searched in encoded form.
                String entry = WebUtility.HtmlEncode(item);
                at = report.IndexOf(entry, at, StringComparison.Ordinal);
                Assert.True(at >= 0, item + " is not in the report after the entry before it");
                at += entry.Length;
            }
        }
    }
}
