// Xamarin generates this file from the resources under Resources/; here it is kept by hand to match them

namespace TaxCalculate
{
    public partial class Resource
    {
        public partial class Id
        {
            public const int about = 0x7f050000;
            public const int button1 = 0x7f050001;
            public const int calculate = 0x7f050002;
            public const int drawer_layout = 0x7f050003;
            public const int editText1 = 0x7f050004;
            public const int editText2 = 0x7f050005;
            public const int editText6 = 0x7f050006;
            public const int framelayout = 0x7f050007;
            public const int nav_view = 0x7f050008;
            public const int optimize = 0x7f050009;
            public const int radioButton1 = 0x7f05000a;
            public const int radioButton2 = 0x7f05000b;
            public const int reverse = 0x7f05000c;
            public const int textView3 = 0x7f05000d;
            public const int textView4 = 0x7f05000e;
            public const int textView5 = 0x7f05000f;
            public const int textView6 = 0x7f050010;
            public const int textViewAbout = 0x7f050011;
            public const int toolbar = 0x7f050012;
        }

        public partial class Layout
        {
            public const int Main = 0x7f060000;
            public const int fragment_about = 0x7f060001;
            public const int fragment_calculate = 0x7f060002;
            public const int fragment_optimize = 0x7f060003;
            public const int fragment_reverse = 0x7f060004;
        }

        public partial class String
        {
            public const int app_name = 0x7f080000;
            public const int nb_drawer_close = 0x7f080001;
            public const int nb_drawer_open = 0x7f080002;
        }
    }
}
