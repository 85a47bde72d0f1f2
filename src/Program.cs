/*
 * Opens Chrome on the site given as the first argument, or the default address, and opens the
 * Stationery category. It reads the titles of the first five product tiles, then visits each
 * product's detail page in turn to collect its name, publication date, format and price. After
 * each visit it clicks back to the category and waits for the listing to reappear. It then prints
 * every collected value and logs it to an Extent HTML report. The using declaration quits the
 * browser when Main returns, including when a lookup or wait throws.
 */
using AventStack.ExtentReports;
using AventStack.ExtentReports.Core;
using AventStack.ExtentReports.Reporter;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Support.UI;
using SeleniumExtras.WaitHelpers;
using System;
using System.Collections.Generic;

namespace SeleniumTask2 {
    class Program {
        static void Main(string[] args) {
            using IWebDriver driver = new ChromeDriver();
            driver.Navigate().GoToUrl(args.Length > 0 ? args[0] : "https://www.dymocks.com.au");
            IWebElement category = driver.FindElement(By.Id("Stationery"));
            category.Click();
            // Until polls for up to ten seconds and throws a timeout exception if the condition
            // never holds.
            WebDriverWait wait = new WebDriverWait(driver, TimeSpan.FromSeconds(10));

            var extentReports = new ExtentReports();
            var extentHtmlReporter = new ExtentHtmlReporter(@"C:\Windows\Temp\TEReport.html");

            extentReports.AttachReporter(extentHtmlReporter);

            //collect the titles of first 5 books and print it
            String bookname1 = driver.FindElement(By.XPath("//*[@id='form']//div[@class='col-xs-12 col-sm-6 col-lg-4'][1]/div//a[@class='product-tile-title product-title']")).GetAttribute("title").ToString();
            // FindElement throws if the listing has fewer than five tiles, ending the run before
            // anything is reported.
            String bookname2 = driver.FindElement(By.XPath("//*[@id='form']//div[@class='col-xs-12 col-sm-6 col-lg-4'][2]/div//a[@class='product-tile-title product-title']")).GetAttribute("title").ToString();
            String bookname3 = driver.FindElement(By.XPath("//*[@id='form']//div[@class='col-xs-12 col-sm-6 col-lg-4'][3]/div//a[@class='product-tile-title product-title']")).GetAttribute("title").ToString();
            String bookname4 = driver.FindElement(By.XPath("//*[@id='form']//div[@class='col-xs-12 col-sm-6 col-lg-4'][4]/div//a[@class='product-tile-title product-title']")).GetAttribute("title").ToString();
            String bookname5 = driver.FindElement(By.XPath("//*[@id='form']//div[@class='col-xs-12 col-sm-6 col-lg-4'][5]/div//a[@class='product-tile-title product-title']")).GetAttribute("title").ToString();
            Console.WriteLine(bookname1+" "+bookname2+" "+bookname3+" "+bookname4+" "+bookname5);
            // This is a flat list holding four entries per product in the order name, date,
            // format, price, so five products give 20 entries.
            List<String> detailslist = new List<String>();
            //navigate to the first book details page 
            //collect the details from the details page 
            //return to main page and navigate to the second book details page
            List<String> nameList = new List<String> {bookname1, bookname2, bookname3, bookname4, bookname5};
            foreach (String names in nameList)
            {
                // The title is quoted by XPathLiteral so that titles containing apostrophes still
                // form a valid XPath.
                var locator = "//*[@id='form']//a[@title=" + XPathLiteral(names) + "]";
                
                driver.FindElement(By.XPath(locator)).Click();
                //wait until the page is loaded then collect the details
                wait.Until(ExpectedConditions.ElementExists(By.XPath  ("//*[@id='form']//h1[@class='product-details-title text-center-xs hidden-xs']")));
                String name = driver.FindElement(By.XPath("//*[@id='form']//h1[@class='product-details-title text-center-xs hidden-xs']")).Text;
                String date = driver.FindElement(By.XPath("//*[@id='p_lt_ctl01_pageplaceholder_p_lt_ctl00_DymocksProductFull_ProductDetailsQuickInfo']/span[@class='product-details-publication-date']")).Text;
                String type = driver.FindElement(By.XPath("//*[@id='p_lt_ctl01_pageplaceholder_p_lt_ctl00_DymocksProductFull_ProductDetailsQuickInfo']/span[@class='product-details-format']")).Text;
                String price = driver.FindElement(By.XPath("//*[@id='form']//div[@class='product-ecommerce-buy-price text-center-xs']")).Text.Trim();


                detailslist.Add(name);
                detailslist.Add(date);
                detailslist.Add(type);
                detailslist.Add(price);
               
                driver.FindElement(By.Id("Stationery")).Click();
                // Waiting for the tile just visited confirms the listing is back before the next
                // iteration clicks another tile.
                wait.Until(ExpectedConditions.ElementExists(By.XPath(locator)));
            }
            ExtentTest test = extentReports.CreateTest("Test1")
           .Info("log item details");

            foreach (String item in detailslist)
            {
            Console.WriteLine(item);
            test.Log(Status.Info, item);
            }

            // Flush writes the report file; without it, the logged entries never reach the HTML
            // file.
            extentReports.Flush();

        }

        /// <summary>
        /// XPath 1.0 string literals have no escape character, so a quote is enclosed by the other
        /// kind. When both kinds appear, the value is split and rejoined with concat. For example,
        /// a'b becomes concat('a', "'", 'b').
        /// </summary>
        static String XPathLiteral(String value) {
            if (!value.Contains("'")) return "'" + value + "'";
            if (!value.Contains("\"")) return "\"" + value + "\"";
            return "concat('" + value.Replace("'", "', \"'\", '") + "')";
        }


    }
}
