/*
 * Hosts the app's screens: it sets up the toolbar and navigation drawer, places a calculator
 * fragment in the frame layout on creation, and swaps that fragment whenever a drawer item is
 * chosen. Back closes an open drawer before falling through to the default handling. Its tax and
 * validation helpers mirror the fragments' own copies, which the fragments call instead, so a
 * bracket change must be made in each copy.
 */
using Android.App;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Runtime;
using System;
using Android.Content;
using Android.Preferences;
using Android.Views;
using Android.Widget;
using Android.Content.Res;
using Android.Text;
using System.Text.RegularExpressions;

namespace TaxCalculate
{
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme.NoActionBar", MainLauncher = true, Icon = "@mipmap/ic_launcher")]
    public class MainActivity : AppCompatActivity
    {
        public DrawerLayout drawerLayout;
        private EditText editText1;
        private EditText editText2;
        private EditText editText6;
        private Button button1;
        private TextView textView3;
        private TextView textView4;
        private TextView textView5;
        private TextView textView6;
        private int x;
        private int bonus1;
        private float y;
        private int tax1;
        private int tax2;
        private int totalIncome;
        private int average;
        private int mintax;
        private float z;
        private int bonus2;
        private int minValue;
        private int bestIncome;
        private int currentTax;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private int start;
        private int five;
        private int j;
        private int monthlyIncome;
        private int bonusIncome;

        private Android.Widget.ShareActionProvider actionProvider;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The layout must supply drawer_layout, toolbar, nav_view and framelayout, which the
            // lookups and fragment transactions below rely on.
            SetContentView(Resource.Layout.Main);
            drawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
            //设置ToolBar
            var toolBar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolBar);

            var navigationView = FindViewById<NavigationView>(Resource.Id.nav_view);
            SetupDrawerContent(navigationView);

            // The toggle ties the toolbar's navigation button to the drawer; calling SyncState
            // after registering it makes the indicator match the drawer's current state.
            var drawerToggle = new ActionBarDrawerToggle(this, drawerLayout, toolBar, Resource.String.nb_drawer_open, Resource.String.nb_drawer_close);
            drawerLayout.SetDrawerListener(drawerToggle);
            drawerToggle.SyncState();

            // Runs on every OnCreate, including a re-creation, and installs a new
            // CalculateFragment each time.
            FragmentTransaction transaction = FragmentManager.BeginTransaction();
            CalculateFragment calculate = new CalculateFragment();
            transaction.Replace(Resource.Id.framelayout, calculate);
            transaction.Commit();
        }

        private void SetupDrawerContent(NavigationView navigationView)
        {
            // Each selection replaces the fragment in framelayout with a new instance, so input on
            // the previous screen is discarded. The transactions are not added to the back stack,
            // so Back does not step through earlier screens.
            navigationView.NavigationItemSelected += (sender, e) =>
            {
                FragmentTransaction transaction = FragmentManager.BeginTransaction();
                if (e.MenuItem.ItemId == Resource.Id.calculate)
                {
                    e.MenuItem.SetChecked(true);
                    CalculateFragment calculate = new CalculateFragment();
                    transaction.Replace(Resource.Id.framelayout, calculate);
                }
                else if (e.MenuItem.ItemId == Resource.Id.reverse)
                {
                    e.MenuItem.SetChecked(true);
                    ReverseFragment reverse = new ReverseFragment();
                    transaction.Replace(Resource.Id.framelayout, reverse);
                }
                else if (e.MenuItem.ItemId == Resource.Id.optimize)
                {
                    e.MenuItem.SetChecked(true);
                    OptimizeFragment optimize = new OptimizeFragment();
                    transaction.Replace(Resource.Id.framelayout, optimize);
                }
                else if (e.MenuItem.ItemId == Resource.Id.about)
                {
                    // Unlike the other items, about is not marked checked here.
                    AboutFragment about = new AboutFragment();
                    transaction.Replace(Resource.Id.framelayout, about);
                }
                // An unrecognised item id commits an empty transaction and still closes the
                // drawer.
                transaction.Commit();
                drawerLayout.CloseDrawers();
            };
        }

        //MonthlyTax
        public int MonthlyTax(int x)
        {
            // Uses the same bracket table as the fragments: x = 20000 gives 20000 * 25 / 100 -
            // 1005 = 3995. Any x up to 1500, negatives included, uses the 3 percent bracket with
            // no deduction.
            if (x <= 1500)
            {
                tax1 = x * 3 / 100;
            }
            if (x > 1500 && x <= 4500)
            {
                tax1 = x * 10 / 100 - 105;
            }
            if (x > 4500 && x <= 9000)
            {
                tax1 = x * 20 / 100 - 555;
            }
            if (x > 9000 && x <= 35000)
            {
                tax1 = x * 25 / 100 - 1005;
            }
            if (x > 35000 && x <= 55000)
            {
                tax1 = x * 30 / 100 - 2755;
            }
            if (x > 55000 && x <= 80000)
            {
                tax1 = x * 35 / 100 - 5505;
            }
            if (x > 80000)
            {
                tax1 = x * 45 / 100 - 13505;
            }
            return tax1;
        }

        //BonusTax
        public int BonusTax(float y, int bonus)
        {
            // Brackets are tested on the float y, but the tax is computed on the int bonus: y =
            // 40000 with bonus 480000 gives 144000 - 2755 = 141245.
            if (y <= 1500)
            {
                tax2 = bonus * 3 / 100;
            }
            if (y > 1500 && y <= 4500)
            {
                tax2 = bonus * 10 / 100 - 105;
            }
            if (y > 4500 && y <= 9000)
            {
                tax2 = bonus * 20 / 100 - 555;
            }
            if (y > 9000 && y <= 35000)
            {
                tax2 = bonus * 25 / 100 - 1005;
            }
            if (y > 35000 && y <= 55000)
            {
                tax2 = bonus * 30 / 100 - 2755;
            }
            if (y > 55000 && y <= 80000)
            {
                tax2 = bonus * 35 / 100 - 5505;
            }
            if (y > 80000)
            {
                tax2 = bonus * 45 / 100 - 13505;
            }
            return tax2;
        }

        //IsInteger
        protected bool IsInteger(string value)
        {
            // 正整数匹配
            string pattern = @"^[0-9]*[1-9][0-9]*$";
            // This copy checks only the digit pattern and has no int range check, so a digit
            // string too long for an int still returns true.
            return Regex.IsMatch(value, pattern);
        }

        public override void OnBackPressed()
        {
            // Only the drawer on the start edge is checked and closed; a Back press that closes it
            // does not also leave the screen.
            if (drawerLayout.IsDrawerOpen(GravityCompat.Start))
            {
                drawerLayout.CloseDrawer(GravityCompat.Start);
            }
            else
            {
                base.OnBackPressed();
            }
        }
    }
}
