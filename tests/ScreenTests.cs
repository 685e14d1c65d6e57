/*
 * Each case opens the drawer, picks a screen, types into its fields by id, taps button1 and
 * searches the text that Phone.Screen returns. Screen shows each line of a view's text joined by "
 * | ", which is why the expected results are written that way. The calculate, reverse and optimize
 * screens are each tried with ordinary pay, with pay below the threshold and with inputs they must
 * refuse.
 */
using System;
using System.Linq;
using Xunit;

namespace TaxCalculate.Tests
{
    public class ScreenTests
    {
        // Opens a screen from the drawer, types into it and taps its button
        private static string Compute(string item, params string[] taps)
        {
            // For Compute("reverse", "type editText1 8455") the taps sent are menu, nav reverse,
            // type editText1 8455, then click button1, so the screen that is read is the one the
            // button tap leaves.
            return StartTests.Run(new[] { "menu", "nav " + item }.Concat(taps).Concat(new[] { "click button1" }).ToArray()).Screen();
        }

        [Fact]
        public void CalculateGivesAfterTaxPayAndTax()
        {
            string screen = Compute("calculate", "type editText1 10000", "type editText2 1000");
            // 8455 is 10000 less the 1000 typed into editText2 and the 545 of tax.
            Assert.Contains("textView3: 税后工资：8455 | 缴纳个税：545", screen);
        }

        [Fact]
        public void ReverseGivesBackThePreTaxPay()
        {
            string screen = Compute("reverse", "type editText1 8455", "type editText2 1000");
            Assert.Contains("textView3: 应发工资：10000 | 缴纳个税：545", screen);
        }

        [Fact]
        public void OptimizeGivesTheCurrentPlanTheBestPlanAndEveryPlan()
        {
            string screen = Compute("optimize", "type editText1 10000", "type editText2 24000", "type editText6 1000");
            // 8835 for the year is twelve months of 545 (6540) plus 2295. The best plan's saving
            // of 1200 is 8835 less 7635, and 7500 times 12 plus 54000 gives the same 144000 as
            // 10000 times 12 plus 24000.
            Assert.Contains("textView3: 当前方案全年缴纳个税：8835 | 每月到手收入：8455 | 每月缴纳个税：545", screen);
            Assert.Contains("textView4: 最优方案 | 应发工资：7500 | 年终奖：54000 | 全年总收入：144000 | 全年缴纳个税：7635 | 将为您节省个税：1200", screen);
            // The last plan listed is number 75, all pay and no bonus: 12000 a month also makes
            // 144000.
            Assert.Contains("方案75 | 应发工资：12000 | 年终奖：0", screen);
            Assert.DoesNotContain("方案76", screen);
        }

        [Fact]
        public void AboutShowsItsText()
        {
            string screen = StartTests.Run("menu", "nav about").Screen();
            Assert.Contains("textViewAbout: 本应用是一款中国个人所得税的计算和优化工具", screen);
        }

        [Fact]
        public void PayBelowTheThresholdPaysNoTax()
        {
            // 2500 is 3000 less 500 with no tax. In the optimize case the monthly tax is 0, so all
            // 360 of the year's tax lies elsewhere and nothing is saved.
            Assert.Contains("textView3: 税后工资：2500 | 缴纳个税：0", Compute("calculate", "type editText1 3000", "type editText2 500"));
            Assert.Contains("textView3: 应发工资：3500 | 缴纳个税：0", Compute("reverse", "type editText1 3000", "type editText2 500"));
            string screen = Compute("optimize", "type editText1 3000", "type editText2 12000", "type editText6 500");
            Assert.Contains("textView3: 当前方案全年缴纳个税：360 | 每月到手收入：2500 | 每月缴纳个税：0", screen);
            Assert.Contains("将为您节省个税：0", screen);
        }

        [Fact]
        public void TheHigherThresholdLowersTheTax()
        {
            string screen = Compute("calculate", "type editText1 10000", "type editText2 1000", "check radioButton2");
            Assert.Contains("textView3: 税后工资：8685 | 缴纳个税：315", screen);
        }

        [Fact]
        public void AValueThatIsNotAPositiveIntegerOrTooLargeGivesTheToastAndNoResult()
        {
            // The six refusals are editText2 left empty, zero, letters, and then an eleven-digit
            // string in each field in turn.
            foreach (string screen in new[]
            {
                Compute("calculate", "type editText1 10000"),
                Compute("reverse", "type editText1 0", "type editText2 1000"),
                Compute("optimize", "type editText1 10000", "type editText2 abc", "type editText6 1000"),
                // Digit strings beyond the int range
                Compute("calculate", "type editText1 99999999999", "type editText2 1000"),
                Compute("reverse", "type editText1 8455", "type editText2 99999999999"),
                Compute("optimize", "type editText1 10000", "type editText2 24000", "type editText6 99999999999")
            })
            {
                Assert.Contains("toast: 您输入的数值不是正整数，请重新输入", screen);
                // The line ends right after the colon, which is what Screen prints for a view with
                // empty text and no hint.
                Assert.Contains("textView3: " + Environment.NewLine, screen);
            }
        }
    }
}
