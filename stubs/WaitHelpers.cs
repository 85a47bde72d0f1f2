// Stand-in for SeleniumExtras.WaitHelpers, which the NuGet registry here does not serve: only
// the condition that src/Program.cs calls.
using OpenQA.Selenium;
using System;

namespace SeleniumExtras.WaitHelpers {
    public static class ExpectedConditions {
        // WebDriverWait ignores NotFoundException, so Until calls this again until the element exists.
        public static Func<IWebDriver, IWebElement> ElementExists(By locator) {
            return driver => driver.FindElement(locator);
        }
    }
}
