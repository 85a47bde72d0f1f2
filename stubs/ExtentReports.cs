// Stand-in for the ExtentReports package, which the NuGet registry here does not serve: only
// what src/Program.cs calls. Flush writes one plain HTML file per attached reporter.
using AventStack.ExtentReports.Reporter;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace AventStack.ExtentReports.Core {
}

namespace AventStack.ExtentReports.Reporter {
    public class ExtentHtmlReporter {
        public readonly String Path;

        public ExtentHtmlReporter(String path) {
            Path = path;
        }
    }
}

namespace AventStack.ExtentReports {
    /// <summary>
    /// Only Info exists here, while the real Status enum also has values such as Pass, Fail and
    /// Warning.
    /// </summary>
    public enum Status { Info }

    public class ExtentTest {
        public readonly StringBuilder Html = new StringBuilder();

        public ExtentTest(String name) {
            Html.Append("<h2>" + WebUtility.HtmlEncode(name) + "</h2>\n");
        }

        public ExtentTest Info(String details) {
            return Log(Status.Info, details);
        }

        public ExtentTest Log(Status status, String details) {
            Html.Append("<p>" + status + ": " + WebUtility.HtmlEncode(details) + "</p>\n");
            return this;
        }
    }

    public class ExtentReports {
        private readonly List<ExtentHtmlReporter> reporters = new List<ExtentHtmlReporter>();
        private readonly List<ExtentTest> tests = new List<ExtentTest>();

        public void AttachReporter(ExtentHtmlReporter reporter) {
            reporters.Add(reporter);
        }

        public ExtentTest CreateTest(String name) {
            ExtentTest test = new ExtentTest(name);
            tests.Add(test);
            return test;
        }

        public void Flush() {
            String html = "<!DOCTYPE html>\n<html><body>\n" + String.Concat(tests.ConvertAll(test => test.Html)) + "</body></html>\n";
            foreach (ExtentHtmlReporter reporter in reporters) {
                File.WriteAllText(reporter.Path, html);
            }
        }
    }
}
