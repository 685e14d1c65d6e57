/*
 * Searches for a split of a fixed annual income between monthly salary and a year-end bonus that
 * gives the lowest total annual tax. The deduction box editText6 feeds five on every valid edit.
 * The button reads the subtracted base from the radio buttons and validates salary, bonus and
 * deduction. Then, on the UI thread, it computes the tax of the current split, lists every
 * candidate salary in steps of 100 with its tax, and reports the cheapest. MonthlyTax taxes the
 * monthly taxable amount and BonusTax taxes the bonus, while the int and float fields carry
 * intermediate values that are overwritten on each click.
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
    public class OptimizeFragment : Fragment
    {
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

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        //重写OnCreateView方法
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            //配置该碎片拥有自己的Options菜单
            SetHasOptionsMenu(true);
            View view = LayoutInflater.From(Activity).Inflate(Resource.Layout.fragment_optimize, null);

            button1 = view.FindViewById<Button>(Resource.Id.button1);
            editText1 = view.FindViewById<EditText>(Resource.Id.editText1);
            editText2 = view.FindViewById<EditText>(Resource.Id.editText2);
            editText6 = view.FindViewById<EditText>(Resource.Id.editText6);
            textView3 = view.FindViewById<TextView>(Resource.Id.textView3);
            textView4 = view.FindViewById<TextView>(Resource.Id.textView4);
            textView5 = view.FindViewById<TextView>(Resource.Id.textView5);
            textView6 = view.FindViewById<TextView>(Resource.Id.textView6);
            radioButton1 = view.FindViewById<RadioButton>(Resource.Id.radioButton1);
            radioButton2 = view.FindViewById<RadioButton>(Resource.Id.radioButton2);

            // Seeds five from the deduction box's initial text; later valid edits update it
            // through TextChanged.
            if (IsInteger(editText6.Text))
            {
                five = Convert.ToInt32(editText6.Text);
            }
            editText6.TextChanged += (sender, e) =>
            {
                if (IsInteger(editText6.Text))
                {
                    five = Convert.ToInt32(editText6.Text);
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

                // Salary, bonus and deduction must all be positive whole numbers, so a bonus of 0
                // is rejected.
                if (!(IsInteger(editText1.Text) && IsInteger(editText2.Text)) || !IsInteger(editText6.Text))
                {
                    Toast.MakeText(Activity, "您输入的数值不是正整数，请重新输入", ToastLength.Short).Show();
                }
                else
                {
                    // The thread only posts the work to the UI thread, so all view access below
                    // runs there.
                    new Thread(new ThreadStart(() =>
                    {
                        Activity.RunOnUiThread(() =>
                        {
                            // When salary is below start plus five, the current scheme pays tax
                            // only on the bonus, so currentTax is BonusTax alone and the monthly
                            // tax shown is 0. Both branches then run the same search, so a change
                            // to one must be copied to the other.
                            if (Convert.ToInt32(editText1.Text) - start - five < 0)
                            {
                                bonus1 = Convert.ToInt32(editText2.Text);
                                // y is the bonus spread over twelve months and decides its
                                // bracket; a bonus of 24000 gives y = 2000.
                                y = bonus1 / 12f;
                                totalIncome = Convert.ToInt32(editText1.Text) * 12 + bonus1;
                                // average is the highest candidate salary in hundreds, the case
                                // where the whole annual income is paid monthly: 144000 / 1200 =
                                // 120, that is 12000 a month and no bonus.
                                average = totalIncome / 1200;
                                currentTax = BonusTax(y, bonus1);
                                monthlyIncome = Convert.ToInt32(editText1.Text) - five;
                                bonusIncome = bonus1 - BonusTax(y, bonus1);
                                textView3.Text = " 当前方案全年缴纳个税：" + currentTax.ToString() +
                                    System.Environment.NewLine + " 每月到手收入：" + monthlyIncome.ToString() +
                                    System.Environment.NewLine + " 每月缴纳个税：0" +
                                    System.Environment.NewLine + " 年终奖到手收入：" + bonusIncome.ToString() +
                                    System.Environment.NewLine + " 年终奖缴纳个税：" + BonusTax(y, bonus1).ToString() +
                                    System.Environment.NewLine + " 全年到手收入：" + (monthlyIncome * 12 + bonusIncome).ToString() +
                                    System.Environment.NewLine + " 全年总收入：" + totalIncome.ToString() +
                                    System.Environment.NewLine + " 全年总收入除以十二：" + (totalIncome / 12).ToString();
                                // Both views are cleared because the loop appends to textView5,
                                // which would otherwise keep results from an earlier click.
                                textView4.Text = "";
                                textView5.Text = "";
                                // j is the lowest salary, in hundreds, whose taxable amount i *
                                // 100 - start - five is above zero: start 3500 and five 1000 give
                                // j = 46, a first candidate of 4600.
                                j = (start + five) / 100 + 1;
                                //给minValue赋当前月薪存在的情况下最优方案的初始值
                                minValue = BonusTax(y, bonus1);
                                // Starting from the current salary means that if no candidate is
                                // strictly cheaper, or j is above average so the loop never runs,
                                // the current scheme is reported with a saving of 0.
                                bestIncome = Convert.ToInt32(editText1.Text);
                                // Candidates run in steps of 100 from j * 100 up to average * 100;
                                // 46 to 120 gives 75 candidates, each listed as a numbered scheme.
                                for (int i = j; i <= average; i++)
                                {
                                    // The rest of the annual income becomes the bonus, which is
                                    // never negative because i stays at or below average; a total
                                    // of 144000 with i = 46 leaves 144000 - 55200 = 88800.
                                    bonus2 = totalIncome - i * 100 * 12;
                                    z = bonus2 / 12f;
                                    mintax = MonthlyTax(i * 100 - start - five) * 12 + BonusTax(z, bonus2);
                                    textView5.Text = textView5.Text + System.Environment.NewLine + System.Environment.NewLine + " 方案" + (i - j + 1).ToString() +
                                    System.Environment.NewLine + " 应发工资：" + (i * 100).ToString() +
                                    System.Environment.NewLine + " 年终奖：" + bonus2.ToString() +
                                    System.Environment.NewLine + " 全年总收入：" + totalIncome.ToString() +
                                    System.Environment.NewLine + " 全年缴纳个税：" + mintax.ToString();
                                    // Strict less-than keeps the earliest candidate on ties and
                                    // never swaps the current scheme for one of equal tax.
                                    if (mintax < minValue)
                                    {
                                        minValue = mintax;
                                        bestIncome = i * 100;
                                    }
                                }
                                // minValue starts at currentTax and only falls, so the saving
                                // shown is 0 or more; the best bonus is recomputed from
                                // bestIncome.
                                textView4.Text = " 最优方案" +
                                System.Environment.NewLine + " 应发工资：" + bestIncome.ToString() +
                                System.Environment.NewLine + " 年终奖：" + (totalIncome - bestIncome * 12).ToString() +
                                System.Environment.NewLine + " 全年总收入：" + totalIncome.ToString() +
                                System.Environment.NewLine + " 全年缴纳个税：" + minValue.ToString() +
                                System.Environment.NewLine + " 将为您节省个税：" + (currentTax - minValue).ToString();


                            }
                            else
                            {

                                five = Convert.ToInt32(editText6.Text);
                                // Example: salary 10000, bonus 24000, five 1000 and start 3500
                                // give x = 5500, monthly tax 545, bonus tax 2295 and currentTax =
                                // 545 * 12 + 2295 = 8835.
                                x = Convert.ToInt32(editText1.Text) - start - five;
                                bonus1 = Convert.ToInt32(editText2.Text);
                                y = bonus1 / 12f;
                                totalIncome = Convert.ToInt32(editText1.Text) * 12 + bonus1;
                                average = totalIncome / 1200;
                                currentTax = MonthlyTax(x) * 12 + BonusTax(y, bonus1);
                                monthlyIncome = Convert.ToInt32(editText1.Text) - five - MonthlyTax(x);
                                bonusIncome = bonus1 - BonusTax(y, bonus1);
                                textView3.Text = " 当前方案全年缴纳个税：" + currentTax.ToString() +
                                    System.Environment.NewLine + " 每月到手收入：" + monthlyIncome.ToString() +
                                    System.Environment.NewLine + " 每月缴纳个税：" + MonthlyTax(x).ToString() +
                                    System.Environment.NewLine + " 年终奖到手收入：" + bonusIncome.ToString() +
                                    System.Environment.NewLine + " 年终奖缴纳个税：" + BonusTax(y, bonus1).ToString() +
                                    System.Environment.NewLine + " 全年到手收入：" + (monthlyIncome * 12 + bonusIncome).ToString() +
                                    System.Environment.NewLine + " 全年总收入：" + totalIncome.ToString() +
                                    System.Environment.NewLine + " 全年总收入除以十二：" + (totalIncome / 12).ToString();
                                textView4.Text = "";
                                textView5.Text = "";
                                j = (start + five) / 100 + 1;
                                //给minValue赋当前月薪存在的情况下最优方案的初始值
                                minValue = MonthlyTax(x) * 12 + BonusTax(y, bonus1);
                                bestIncome = Convert.ToInt32(editText1.Text);
                                for (int i = j; i <= average; i++)
                                {
                                    bonus2 = totalIncome - i * 100 * 12;
                                    z = bonus2 / 12f;
                                    // Continuing the example, i = 46 pays 3 a month on a taxable
                                    // 100, or 36 a year. It also pays 17760 - 555 = 17205 on a
                                    // bonus of 88800 with z = 7400, for 17241 in all.
                                    mintax = MonthlyTax(i * 100 - start - five) * 12 + BonusTax(z, bonus2);
                                    textView5.Text = textView5.Text + System.Environment.NewLine + System.Environment.NewLine + " 方案" + (i - j + 1).ToString() +
                                    System.Environment.NewLine + " 应发工资：" + (i * 100).ToString() +
                                    System.Environment.NewLine + " 年终奖：" + bonus2.ToString() +
                                    System.Environment.NewLine + " 全年总收入：" + totalIncome.ToString() +
                                    System.Environment.NewLine + " 全年缴纳个税：" + mintax.ToString();
                                    if (mintax < minValue)
                                    {
                                        minValue = mintax;
                                        bestIncome = i * 100;
                                    }
                                }
                                textView4.Text = " 最优方案" +
                                System.Environment.NewLine + " 应发工资：" + bestIncome.ToString() +
                                System.Environment.NewLine + " 年终奖：" + (totalIncome - bestIncome * 12).ToString() +
                                System.Environment.NewLine + " 全年总收入：" + totalIncome.ToString() +
                                System.Environment.NewLine + " 全年缴纳个税：" + minValue.ToString() +
                                System.Environment.NewLine + " 将为您节省个税：" + (currentTax - minValue).ToString();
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
            // The brackets are disjoint and cover every int, so exactly one branch sets tax1.
            // Division truncates, so x = 1499 gives 4497 / 100 = 44. In the search, x is at least
            // 1, given how j is chosen.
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
            // The bracket follows y, while the rate and the single deduction apply to the whole
            // bonus, so the tax jumps at a bracket edge: bonus 18000 (y = 1500) gives 540, and
            // bonus 18001 gives 1800 - 105 = 1695. These jumps are what moving income between
            // bonus and salary in the search can avoid.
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
            // Requires digits only with at least one nonzero digit, and TryParse rejects numbers
            // beyond int range, so the handler's Convert.ToInt32 calls do not throw on validated
            // text.
            return Regex.IsMatch(value, pattern) && int.TryParse(value, out _);
        }
    }
}
