#pragma warning disable 1591

namespace ZalnoMex.Droid {
	
	
	/// <summary>
	///  Wrapper for the Resources class
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		static Resource()
        {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
		public static void UpdateIdValues() {
		}
		
		public partial class Attribute {
			
			// aapt resource value: 0x7f010000
			public const int layoutManager = 2130771968;
			
			// aapt resource value: 0x7f010004
			public const int minTextSize = 2130771972;
			
			// aapt resource value: 0x7f010005
			public const int precision = 2130771973;
			
			// aapt resource value: 0x7f010002
			public const int reverseLayout = 2130771970;
			
			// aapt resource value: 0x7f010006
			public const int sizeToFit = 2130771974;
			
			// aapt resource value: 0x7f010001
			public const int spanCount = 2130771969;
			
			// aapt resource value: 0x7f010003
			public const int stackFromEnd = 2130771971;
			
			static Attribute() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
			
			private Attribute() {
			}
		}
		
		public partial class Dimension {
			
			// aapt resource value: 0x7f050000
			public const int item_touch_helper_max_drag_scroll_per_frame = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int item_touch_helper_swipe_escape_max_velocity = 2131034113;
			
			// aapt resource value: 0x7f050002
			public const int item_touch_helper_swipe_escape_velocity = 2131034114;
			
			static Dimension() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
			
			private Dimension() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int arrowdown = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int back = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int calendar = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int circle = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int conclusion_icon = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int Conclusion_Sponsoring_RGB = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int Conclusion_Sponsoring_RGB_old = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int date = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int facebook = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int insta = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int location = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int logo = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int logo_trans = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int map = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int roundedbutton = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int sorting_arrows_horizontal = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int splash = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int splashbtmimg = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int sucrose = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int ticket = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int ticketbtn = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int www = 2130837525;
			
			static Drawable() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f060008
			public const int RouteButton = 2131099656;
			
			// aapt resource value: 0x7f060025
			public const int SCROLLER_ID = 2131099685;
			
			// aapt resource value: 0x7f060002
			public const int btnLayout = 2131099650;
			
			// aapt resource value: 0x7f06002b
			public const int btnParkeerInfo = 2131099691;
			
			// aapt resource value: 0x7f060024
			public const int button1 = 2131099684;
			
			// aapt resource value: 0x7f060023
			public const int button2 = 2131099683;
			
			// aapt resource value: 0x7f060013
			public const int calendarBtn = 2131099667;
			
			// aapt resource value: 0x7f060017
			public const int contactBtn = 2131099671;
			
			// aapt resource value: 0x7f06001b
			public const int daybtn = 2131099675;
			
			// aapt resource value: 0x7f060010
			public const int flContainer = 2131099664;
			
			// aapt resource value: 0x7f060011
			public const int flMenubar = 2131099665;
			
			// aapt resource value: 0x7f060012
			public const int imageButton1 = 2131099666;
			
			// aapt resource value: 0x7f060018
			public const int imageView = 2131099672;
			
			// aapt resource value: 0x7f06000c
			public const int imageView1 = 2131099660;
			
			// aapt resource value: 0x7f06000d
			public const int imageView2 = 2131099661;
			
			// aapt resource value: 0x7f06000a
			public const int imageViewContact1 = 2131099658;
			
			// aapt resource value: 0x7f060021
			public const int imgCell = 2131099681;
			
			// aapt resource value: 0x7f06002c
			public const int imgviewMapRoute = 2131099692;
			
			// aapt resource value: 0x7f060016
			public const int infoBtn = 2131099670;
			
			// aapt resource value: 0x7f060000
			public const int item_touch_helper_previous_elevation = 2131099648;
			
			// aapt resource value: 0x7f06000b
			public const int linearLayout1 = 2131099659;
			
			// aapt resource value: 0x7f06000e
			public const int linearLayout2 = 2131099662;
			
			// aapt resource value: 0x7f06000f
			public const int linearLayout3 = 2131099663;
			
			// aapt resource value: 0x7f060014
			public const int mapBtn = 2131099668;
			
			// aapt resource value: 0x7f060019
			public const int ownPlanning = 2131099673;
			
			// aapt resource value: 0x7f060029
			public const int pbWebProgress = 2131099689;
			
			// aapt resource value: 0x7f06002d
			public const int photoView = 2131099693;
			
			// aapt resource value: 0x7f060020
			public const int plannerBottomScrollView = 2131099680;
			
			// aapt resource value: 0x7f06001e
			public const int progressBar3 = 2131099678;
			
			// aapt resource value: 0x7f060009
			public const int routeText = 2131099657;
			
			// aapt resource value: 0x7f060001
			public const int scrollView1 = 2131099649;
			
			// aapt resource value: 0x7f06001a
			public const int scrollView123 = 2131099674;
			
			// aapt resource value: 0x7f06001f
			public const int scrollView2 = 2131099679;
			
			// aapt resource value: 0x7f06001d
			public const int scrollView3 = 2131099677;
			
			// aapt resource value: 0x7f060026
			public const int socialbtn1 = 2131099686;
			
			// aapt resource value: 0x7f060027
			public const int socialbtn2 = 2131099687;
			
			// aapt resource value: 0x7f060028
			public const int socialbtn3 = 2131099688;
			
			// aapt resource value: 0x7f060003
			public const int textView1 = 2131099651;
			
			// aapt resource value: 0x7f060004
			public const int textView2 = 2131099652;
			
			// aapt resource value: 0x7f060005
			public const int textView3 = 2131099653;
			
			// aapt resource value: 0x7f060006
			public const int textView4 = 2131099654;
			
			// aapt resource value: 0x7f060007
			public const int textView5 = 2131099655;
			
			// aapt resource value: 0x7f060015
			public const int ticketBtn = 2131099669;
			
			// aapt resource value: 0x7f06001c
			public const int timeTable = 2131099676;
			
			// aapt resource value: 0x7f060022
			public const int titleCell = 2131099682;
			
			// aapt resource value: 0x7f06002e
			public const int tvAdres = 2131099694;
			
			// aapt resource value: 0x7f06002f
			public const int tvLabel = 2131099695;
			
			// aapt resource value: 0x7f060030
			public const int tvNaam = 2131099696;
			
			// aapt resource value: 0x7f060031
			public const int tvParkingInfo = 2131099697;
			
			// aapt resource value: 0x7f06002a
			public const int webView = 2131099690;
			
			static Id() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f040000
			public const int ConclusionFragment = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int ContactFragment = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int HomeFragment = 2130968578;
			
			// aapt resource value: 0x7f04000a
			public const int layout_conclusion = 2130968586;
			
			// aapt resource value: 0x7f04000b
			public const int layout_contact = 2130968587;
			
			// aapt resource value: 0x7f04000c
			public const int layout_home = 2130968588;
			
			// aapt resource value: 0x7f04000d
			public const int layout_map = 2130968589;
			
			// aapt resource value: 0x7f04000e
			public const int layout_planner = 2130968590;
			
			// aapt resource value: 0x7f04000f
			public const int layout_tegelinfo = 2130968591;
			
			// aapt resource value: 0x7f040010
			public const int layout_web = 2130968592;
			
			// aapt resource value: 0x7f040003
			public const int Main = 2130968579;
			
			// aapt resource value: 0x7f040004
			public const int MapFragment = 2130968580;
			
			// aapt resource value: 0x7f040005
			public const int PlannerFragment = 2130968581;
			
			// aapt resource value: 0x7f040006
			public const int spinner_item = 2130968582;
			
			// aapt resource value: 0x7f040007
			public const int TegelCellLayout = 2130968583;
			
			// aapt resource value: 0x7f040008
			public const int TegelInfoFragment = 2130968584;
			
			// aapt resource value: 0x7f040009
			public const int WebFragment = 2130968585;
			
			static Layout() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
			
			private Layout() {
			}
		}
		
		public partial class Mipmap {
			
			// aapt resource value: 0x7f030000
			public const int Icon = 2130903040;
			
			static Mipmap() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
			
			private Mipmap() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f070001
			public const int app_name = 2131165185;
			
			// aapt resource value: 0x7f070000
			public const int hello = 2131165184;
			
			static String() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
			
			private String() {
			}
		}
		
		public partial class Styleable {
			
			// aapt resource value: { 0x7f010004,0x7f010005,0x7f010006 }
			public static int[] AutofitTextView = new int[] {
					2130771972,
					2130771973,
					2130771974};
			
			// aapt resource value: 0
			public const int AutofitTextView_minTextSize = 0;
			
			// aapt resource value: 1
			public const int AutofitTextView_precision = 1;
			
			// aapt resource value: 2
			public const int AutofitTextView_sizeToFit = 2;
			
			// aapt resource value: { 0x010100c4,0x010100f1,0x7f010000,0x7f010001,0x7f010002,0x7f010003 }
			public static int[] RecyclerView = new int[] {
					16842948,
					16842993,
					2130771968,
					2130771969,
					2130771970,
					2130771971};
			
			// aapt resource value: 1
			public const int RecyclerView_android_descendantFocusability = 1;
			
			// aapt resource value: 0
			public const int RecyclerView_android_orientation = 0;
			
			// aapt resource value: 2
			public const int RecyclerView_layoutManager = 2;
			
			// aapt resource value: 4
			public const int RecyclerView_reverseLayout = 4;
			
			// aapt resource value: 3
			public const int RecyclerView_spanCount = 3;
			
			// aapt resource value: 5
			public const int RecyclerView_stackFromEnd = 5;
			
			static Styleable() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
