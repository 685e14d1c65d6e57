/*
 * Recovers gross salary and tax from a take-home amount. The deduction box feeds five on each
 * valid edit. The button reads the subtracted base from the radio buttons and validates both
 * inputs. Then, on the UI thread, it either adds five back when the take-home amount does not
 * exceed start, or inverts the bracket formula with ReverseIncome and adds start and five back.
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
    public class ReverseFragment : Fragment
    {
        private EditText editText1;
        private EditText editText2;
        private Button button1;
        private TextView textView3;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private int x;
        private float income;
        private int tax;
        private int start;
        private int five;
        private int monthlyIncome;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        //重写OnCreateView方法
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            //配置该碎片拥有自己的Options菜单
            SetHasOptionsMenu(true);
            View view = LayoutInflater.From(Activity).Inflate(Resource.Layout.fragment_reverse, null);

            button1 = view.FindViewById<Button>(Resource.Id.button1);
            editText1 = view.FindViewById<EditText>(Resource.Id.editText1);
            editText2 = view.FindViewById<EditText>(Resource.Id.editText2);
            textView3 = view.FindViewById<TextView>(Resource.Id.textView3);
            radioButton1 = view.FindViewById<RadioButton>(Resource.Id.radioButton1);
            radioButton2 = view.FindViewById<RadioButton>(Resource.Id.radioButton2);

            if (IsInteger(editText2.Text))
            {
                five = Convert.ToInt32(editText2.Text);
            }
            editText2.TextChanged += (sender, e) =>
            {
                if (IsInteger(editText2.Text))
                {
                    five = Convert.ToInt32(editText2.Text);
                }
            };

            button1.Click += (sender, e) =>
            {
                // With neither radio button checked, start keeps its previous value, or 0 on the
                // first click.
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
                    new Thread(new ThreadStart(() =>
                    {
                        // The thread only posts the work to the UI thread, where all view access
                        // happens.
                        Activity.RunOnUiThread(() =>
                        {
                            // A take-home amount at or below start means no tax was due, so gross
                            // pay is the take-home amount plus five.
                            if (Convert.ToInt32(editText1.Text) <= start)
                            {
                                monthlyIncome = Convert.ToInt32(editText1.Text) + five;
                                textView3.Text = System.Environment.NewLine +
                                    "应发工资：" + monthlyIncome.ToString() +
                                    System.Environment.NewLine +
                                    System.Environment.NewLine +
                                    "缴纳个税：0" + System.Environment.NewLine;

                            }
                            else
                            {
                                five = Convert.ToInt32(editText2.Text);
                                // x is the after-tax part above start, which ReverseIncome maps
                                // back to the pre-tax taxable amount.
                                x = Convert.ToInt32(editText1.Text) - start;
                                // Convert.ToInt32 on a float rounds to nearest, with ties to even.
                                // Example: take-home 5500, start 3500 and five 1000 give x = 2000
                                // and ReverseIncome 2105.56, rounded to 2106. Gross pay is then
                                // 6606 and tax is 2106 + 3500 - 5500 = 106.
                                monthlyIncome = Convert.ToInt32(ReverseIncome(x)) + start + five;
                                tax = Convert.ToInt32(ReverseIncome(x)) + start - Convert.ToInt32(editText1.Text);
                                textView3.Text = System.Environment.NewLine +
                                    "应发工资：" + monthlyIncome.ToString() +
                                    System.Environment.NewLine +
                                    System.Environment.NewLine +
                                    "缴纳个税：" + tax.ToString() + System.Environment.NewLine;
                            }

                        });
                    })).Start();
                }

            };

            return view;
        }



        //ReverseIncome
        public float ReverseIncome(int x)
        {
            // Each branch solves x = t - (t * rate - deduction) for t, giving (x - deduction) / (1
            // - rate), written as dividing by 97, 90, 80 and so on and multiplying by 100. Each
            // upper limit is a bracket's top taxable amount minus its tax, for example 1500 - 45 =
            // 1455 and 4500 - 345 = 4155. Check: x = 2000 gives 1895 / 90 * 100 = 2105.56, and
            // taxing 2105 at 210 - 105 leaves 2000.
            if (x <= 1455)
            {
                income = (x / 97f) * 100;
            }
            if (x > 1455 && x <= 4155)
            {
                income = ((x - 105) / 90f) * 100;
            }
            if (x > 4155 && x <= 7755)
            {
                income = ((x - 555) / 80f) * 100;
            }
            if (x > 7755 && x <= 27255)
            {
                income = ((x - 1005) / 75f) * 100;
            }
            if (x > 27255 && x <= 41255)
            {
                income = ((x - 2755) / 70f) * 100;
            }
            if (x > 41255 && x <= 57505)
            {
                income = ((x - 5505) / 65f) * 100;
            }
            if (x > 57505)
            {
                income = ((x - 13505) / 55f) * 100;
            }
            return income;
        }

        //IsInteger
        protected bool IsInteger(string value)
        {
            // 正整数匹配
            string pattern = @"^[0-9]*[1-9][0-9]*$";
            // Requires digits only with at least one nonzero digit; TryParse rejects numbers
            // beyond int range, so the handler's Convert.ToInt32 calls on validated text do not
            // throw.
            return Regex.IsMatch(value, pattern) && int.TryParse(value, out _);
        }
    }
}
