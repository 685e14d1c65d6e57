/*
 * Launches the app through Phone, applies taps in order and checks the start screen, screen
 * switching from the drawer and the back key. ScreenTests also builds on Run.
 */
using Host;
using Xunit;

namespace TaxCalculate.Tests
{
    public class StartTests
    {
        // Launches the app as the phone does, then taps through it
        internal static Phone Run(params string[] taps)
        {
            // Each call loads a fresh app, so no test sees another's taps.
            Phone phone = new Phone("TaxCalculate");
            foreach (string tap in taps)
            {
                phone.Tap(tap);
            }
            return phone;
        }

        [Fact]
        public void StartShowsTheCalculateScreenWithTheDrawerClosed()
        {
            string screen = Run().Screen();
            Assert.StartsWith("drawer: closed", screen);
            // editText1 is empty at start, so Screen shows its hint in brackets.
            Assert.Contains("editText1: (月薪)", screen);
            Assert.Contains("radioButton1: [x] 3500", screen);
            Assert.Contains("button1: 计算税后工资", screen);
        }

        [Fact]
        public void DrawerItemsSwitchScreensCheckTheItemAndCloseTheDrawer()
        {
            Phone phone = Run("menu");
            Assert.Contains("item calculate: [ ] 正算税后工资", phone.Screen());
            foreach (string[] step in new[]
            {
                new[] { "reverse", "editText1: (税后工资)", "item reverse: [x] 反推税前工资" },
                new[] { "optimize", "editText6: (五险一金)", "item optimize: [x] 个税优化" },
                new[] { "about", "textViewAbout: 本应用", "item about: [ ] 关于" },
                new[] { "calculate", "editText1: (月薪)", "item calculate: [x] 正算税后工资" }
            })
            {
                // Each step taps the item, checks that the drawer has closed and the new screen is
                // up, then reopens the drawer to see which item is checked. The about item stays
                // unchecked.
                phone.Tap("nav " + step[0]);
                Assert.StartsWith("drawer: closed", phone.Screen());
                Assert.Contains(step[1], phone.Screen());
                phone.Tap("menu");
                Assert.Contains(step[2], phone.Screen());
            }
        }

        [Fact]
        public void BackClosesAnOpenDrawerThenFinishes()
        {
            // The first back only closes the open drawer, and the second sets Finished.
            Phone phone = Run("menu", "back");
            Assert.StartsWith("drawer: closed", phone.Screen());
            Assert.False(phone.Finished);
            phone.Tap("back");
            Assert.True(phone.Finished);
        }
    }
}
