/*
 * Computes monthly take-home pay and monthly tax from a gross salary and a deduction amount held
 * in five. Edits to the deduction box refresh five. The button handler picks the subtracted base
 * from the radio buttons, validates both boxes, then runs the calculation on the UI thread, where
 * MonthlyTax turns the taxable amount into tax. The int fields carry intermediate values and are
 * overwritten on each click.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Text;
using Android.Views;
using Android.Widget;
using System;
using System.Text.RegularExpressions;
using System.Threading;

namespace TaxCalculate
{
    public class CalculateFragment : Fragment
    {
        private EditText editText1;
        private EditText editText2;
        private Button button1;
        private TextView textView3;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private int x;
        private int tax1;
        private int tax2;
        private int start;
        private int five;
        private int monthlyIncome;

        private ShareActionProvider actionProvider;


        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        //重写OnCreateView方法
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            //配置该碎片拥有自己的Options菜单
            SetHasOptionsMenu(true);
            View view = LayoutInflater.From(Activity).Inflate(Resource.Layout.fragment_calculate, null);

            button1 = view.FindViewById<Button>(Resource.Id.button1);
            editText1 = view.FindViewById<EditText>(Resource.Id.editText1);
            editText2 = view.FindViewById<EditText>(Resource.Id.editText2);
            textView3 = view.FindViewById<TextView>(Resource.Id.textView3);
            radioButton1 = view.FindViewById<RadioButton>(Resource.Id.radioButton1);
            radioButton2 = view.FindViewById<RadioButton>(Resource.Id.radioButton2);

            // Seeds five from any text the layout starts with, since TextChanged reports only
            // later edits; otherwise five stays 0.
            if (IsInteger(editText2.Text))
            {
                five = Convert.ToInt32(editText2.Text);
            }
            // An invalid edit, such as an emptied box, leaves the last valid value in five.
            editText2.TextChanged += (sender, e) =>
            {
                if (IsInteger(editText2.Text))
                {
                    five = Convert.ToInt32(editText2.Text);
                }
            };

            button1.Click += (sender, e) =>
            {
                // If neither radio button is checked, start keeps its value from the previous
                // click, or 0 on the first.
                if (radioButton1.Checked == true)
                {
                    start = 3500;
                }
                if (radioButton2.Checked == true)
                {
                    start = 4800;
                }
                if (!IsInteger(editText1.Text) || !IsInteger(editText2.Text))
                {
                    Toast.MakeText(Activity, "您输入的数值不是正整数，请重新输入", ToastLength.Short).Show();
                }
                else
                {
                    // The new thread only posts the work back to the UI thread, so every view
                    // access below happens on the UI thread.
                    new Thread(new ThreadStart(() =>
                    {
                        Activity.RunOnUiThread(() =>
                        {
                            // A negative taxable amount means no tax, so take-home pay is salary
                            // minus five. A difference of exactly 0 takes the else branch, where
                            // MonthlyTax(0) is also 0.
                            if (Convert.ToInt32(editText1.Text) - start - five < 0)
                            {
                                monthlyIncome = Convert.ToInt32(editText1.Text) - five;
                                textView3.Text = System.Environment.NewLine +
                                    "税后工资：" + monthlyIncome.ToString() +
                                    System.Environment.NewLine +
                                    System.Environment.NewLine +
                                    "缴纳个税：0" + System.Environment.NewLine;

                            }
                            else
                            {
                                five = Convert.ToInt32(editText2.Text);
                                // Example: salary 10000, five 1000 and start 3500 give x = 5500, a
                                // tax of 1100 - 555 = 545 and take-home pay of 8455.
                                x = Convert.ToInt32(editText1.Text) - start - five;
                                monthlyIncome = Convert.ToInt32(editText1.Text) - five - MonthlyTax(x);
                                textView3.Text = System.Environment.NewLine +
                                    "税后工资：" + monthlyIncome.ToString() +
                                    System.Environment.NewLine +
                                    System.Environment.NewLine +
                                    "缴纳个税：" + MonthlyTax(x).ToString() + System.Environment.NewLine;
                            }
                        });
                    })).Start();
                }
            };

            return view;
        }

        //MonthlyTax
        public int MonthlyTax(int x)
        {
            // Picks the bracket from x and returns x times that bracket's rate minus its fixed
            // deduction, with truncating integer division; x = 3000 gives 300 - 105 = 195. The
            // tests are disjoint and cover every int, so exactly one branch sets tax1.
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
            // Chooses the bracket from y, the bonus spread over twelve months, but applies the
            // rate to the whole bonus and subtracts the deduction once: y = 2000 with bonus 24000
            // gives 2400 - 105 = 2295.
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
            // The pattern needs digits only and at least one nonzero digit, so empty text, 0 and
            // -5 fail while 007 passes. TryParse also rejects numbers beyond int range, so the
            // later Convert.ToInt32 calls do not throw on validated text.
            return Regex.IsMatch(value, pattern) && int.TryParse(value, out _);
        }
    }
}
