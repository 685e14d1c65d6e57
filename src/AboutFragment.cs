/*
 * Shows a fixed description screen: it inflates the about layout and fills its one text view with
 * two hard-coded paragraphs, doing no calculation and keeping no other state.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Text;
using Android.Views;
using Android.Widget;
using System;

namespace TaxCalculate
{
    public class AboutFragment : Fragment
    {
        private TextView textViewAbout;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        //重写OnCreateView方法
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            //配置该碎片拥有自己的Options菜单
            SetHasOptionsMenu(true);
            View view = LayoutInflater.From(Activity).Inflate(Resource.Layout.fragment_about, null);

            textViewAbout = view.FindViewById<TextView>(Resource.Id.textViewAbout);

            // The two NewLine values leave a blank line between the paragraphs, and the leading
            // spaces indent the first line of each.
            textViewAbout.Text = "    本应用是一款中国个人所得税的计算和优化工具，无需任何敏感权限，无需用户注册和登录。" +
                System.Environment.NewLine + System.Environment.NewLine +
                "    应用功能包括正算税后工资、反推税前工资和个税优化。用户只需要输入起征点、月薪、五险一金和年终奖等数据，就可以一键获得你想要的数据。";

            return view;
        }
    }
}
