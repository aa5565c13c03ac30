#pragma warning disable 1591

namespace ZimbabweLawsApplication
{
	/// <summary>
	///  Auto-generated class containing references to assets for this application
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public static void UpdateIdValues()
		{
		}

		public partial class Attribute
		{
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}

		/// <summary>
		///  Auto-generated class containing references to assets for this application
		/// </summary>
		public partial class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public const int aboutImage = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int button_blue = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int button_blue_nopadding = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int companyLogo = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int Donate = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int EveryRightMattersText = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int GeneralStrip = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int handsRaised = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int handsRaised2 = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int HomeBanner = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int SYNORIXZimLogo_w468_h500 = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int ic_about = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int ic_actionbarlogo = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int ic_details = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int ic_edit = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int ic_facebook = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int ic_launcher = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int ic_replaw = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int ic_twitter = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int ic_updates = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int Icon = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int topBannerBooks = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int UI_ActionBar_FaceBook = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int UI_ActionBar_PSCLogo = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int UI_ActionBar_Twitter = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int UI_Home_LadyJustice = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int UI_Home_TopBanner_Hammer = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int UI_Home_TopBanner_ZimbabweFlag = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int UI_Icon_GoldernHammer = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int UI_Icon_RepLawWhite = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int UI_Icon_Scales = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int UI_Icon_ScalesWhite = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int UI_Icon_XmarksWhite = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int UI_ImageTransparent = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int UI_RepLawView_TopBanner = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int UI_SearchResults_TopBanner_ChairBook = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int UI_SplashLogoEnglish = 2130837540;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		/// <summary>
		///  Auto-generated class containing references to assets for this application
		/// </summary>
		public partial class Id
		{
			
			// aapt resource value: 0x7f06001b
			public const int About_lblAboutText = 2131099675;
			
			// aapt resource value: 0x7f06001c
			public const int About_lblTermsAndConditions = 2131099676;
			
			// aapt resource value: 0x7f06003e
			public const int ActionBar = 2131099710;
			
			// aapt resource value: 0x7f060010
			public const int ActionBarGinger_btnFacebook = 2131099664;
			
			// aapt resource value: 0x7f060011
			public const int ActionBarGinger_btnPsc = 2131099665;
			
			// aapt resource value: 0x7f06000d
			public const int ActionBarGinger_btnTwitter = 2131099661;
			
			// aapt resource value: 0x7f060001
			public const int ActionBarLinarLayoutGingerBread = 2131099649;
			
			// aapt resource value: 0x7f06001f
			public const int ActionBar_NormallinearLayout3 = 2131099679;
			
			// aapt resource value: 0x7f060021
			public const int ActionBar_btnFacebook = 2131099681;
			
			// aapt resource value: 0x7f060022
			public const int ActionBar_btnPsc = 2131099682;
			
			// aapt resource value: 0x7f060020
			public const int ActionBar_btnTwitter = 2131099680;
			
			// aapt resource value: 0x7f060000
			public const int ActionlnlaAllMainContent = 2131099648;
			
			// aapt resource value: 0x7f060026
			public const int ActionlnlaMainContent = 2131099686;
			
			// aapt resource value: 0x7f06003f
			public const int AltReplawListItem_MainLinearLayout = 2131099711;
			
			// aapt resource value: 0x7f060040
			public const int AltReplawListItem_NameTextView = 2131099712;
			
			// aapt resource value: 0x7f060024
			public const int CategoryListView_lblName = 2131099684;
			
			// aapt resource value: 0x7f060023
			public const int CategoryListView_lnlaBtn = 2131099683;
			
			// aapt resource value: 0x7f060025
			public const int Category_lstView = 2131099685;
			
			// aapt resource value: 0x7f06001d
			public const int Global_Copyright = 2131099677;
			
			// aapt resource value: 0x7f060028
			public const int Main_btnAbout = 2131099688;
			
			// aapt resource value: 0x7f060029
			public const int Main_btnRepLaw = 2131099689;
			
			// aapt resource value: 0x7f06002a
			public const int Main_btnSearch = 2131099690;
			
			// aapt resource value: 0x7f06002c
			public const int Main_btnUpdates = 2131099692;
			
			// aapt resource value: 0x7f06002d
			public const int Main_btnWellWishers = 2131099693;
			
			// aapt resource value: 0x7f060030
			public const int RepLawOffline_lblTitle = 2131099696;
			
			// aapt resource value: 0x7f060031
			public const int RepLawOffline_lnlaRoot = 2131099697;
			
			// aapt resource value: 0x7f060032
			public const int ReplawsList_lstView = 2131099698;
			
			// aapt resource value: 0x7f060035
			public const int SearchResult_btnNext = 2131099701;
			
			// aapt resource value: 0x7f060034
			public const int SearchResult_btnPrevious = 2131099700;
			
			// aapt resource value: 0x7f060037
			public const int SearchResult_lnlaRoot = 2131099703;
			
			// aapt resource value: 0x7f060036
			public const int SearchResult_scrRoot = 2131099702;
			
			// aapt resource value: 0x7f060033
			public const int SearchResults_lblHeading = 2131099699;
			
			// aapt resource value: 0x7f060039
			public const int Search_imgSearch = 2131099705;
			
			// aapt resource value: 0x7f060038
			public const int Search_txtSearch = 2131099704;
			
			// aapt resource value: 0x7f06003a
			public const int Splash_lblInitialLoad = 2131099706;
			
			// aapt resource value: 0x7f06003d
			public const int Terms_btnAnswer = 2131099709;
			
			// aapt resource value: 0x7f06003c
			public const int Terms_ckbxAgree = 2131099708;
			
			// aapt resource value: 0x7f06003b
			public const int Terms_lblTermsText = 2131099707;
			
			// aapt resource value: 0x7f060041
			public const int Title = 2131099713;
			
			// aapt resource value: 0x7f060042
			public const int btnAnswer = 2131099714;
			
			// aapt resource value: 0x7f060043
			public const int btnDownloadRepLaw = 2131099715;
			
			// aapt resource value: 0x7f060044
			public const int btnFaceBookRepLaw = 2131099716;
			
			// aapt resource value: 0x7f060045
			public const int btnNext = 2131099717;
			
			// aapt resource value: 0x7f060046
			public const int btnNextRepLaw = 2131099718;
			
			// aapt resource value: 0x7f060047
			public const int btnPrevious = 2131099719;
			
			// aapt resource value: 0x7f060048
			public const int btnPreviousRepLaw = 2131099720;
			
			// aapt resource value: 0x7f060049
			public const int btnSearch = 2131099721;
			
			// aapt resource value: 0x7f06004a
			public const int btnTwitterRepLaw = 2131099722;
			
			// aapt resource value: 0x7f06004b
			public const int calanderButton = 2131099723;
			
			// aapt resource value: 0x7f06004c
			public const int ckbxUnderstand = 2131099724;
			
			// aapt resource value: 0x7f06004d
			public const int facebook = 2131099725;
			
			// aapt resource value: 0x7f06004e
			public const int fbLayout = 2131099726;
			
			// aapt resource value: 0x7f060017
			public const int imageView1 = 2131099671;
			
			// aapt resource value: 0x7f06000f
			public const int imageView2 = 2131099663;
			
			// aapt resource value: 0x7f060005
			public const int imageView3 = 2131099653;
			
			// aapt resource value: 0x7f060016
			public const int imageView4 = 2131099670;
			
			// aapt resource value: 0x7f06004f
			public const int initialText = 2131099727;
			
			// aapt resource value: 0x7f060050
			public const int lblHeading = 2131099728;
			
			// aapt resource value: 0x7f060051
			public const int lblHeadingUpdate = 2131099729;
			
			// aapt resource value: 0x7f060052
			public const int lblTerms = 2131099730;
			
			// aapt resource value: 0x7f060013
			public const int linearLayout1 = 2131099667;
			
			// aapt resource value: 0x7f06000b
			public const int linearLayout10 = 2131099659;
			
			// aapt resource value: 0x7f06000a
			public const int linearLayout14 = 2131099658;
			
			// aapt resource value: 0x7f060004
			public const int linearLayout15 = 2131099652;
			
			// aapt resource value: 0x7f060008
			public const int linearLayout16 = 2131099656;
			
			// aapt resource value: 0x7f060014
			public const int linearLayout2 = 2131099668;
			
			// aapt resource value: 0x7f06001a
			public const int linearLayout3 = 2131099674;
			
			// aapt resource value: 0x7f060027
			public const int linearLayout4 = 2131099687;
			
			// aapt resource value: 0x7f06000c
			public const int linearLayout5 = 2131099660;
			
			// aapt resource value: 0x7f06002e
			public const int linearLayout6 = 2131099694;
			
			// aapt resource value: 0x7f06000e
			public const int linearLayout7 = 2131099662;
			
			// aapt resource value: 0x7f060002
			public const int linearLayout8 = 2131099650;
			
			// aapt resource value: 0x7f060006
			public const int linearLayout9 = 2131099654;
			
			// aapt resource value: 0x7f060053
			public const int lnlaMain = 2131099731;
			
			// aapt resource value: 0x7f060054
			public const int mainLinear = 2131099732;
			
			// aapt resource value: 0x7f060055
			public const int otherApps = 2131099733;
			
			// aapt resource value: 0x7f06002f
			public const int progressBar = 2131099695;
			
			// aapt resource value: 0x7f060056
			public const int progressPdfList = 2131099734;
			
			// aapt resource value: 0x7f060018
			public const int relativeLayout1 = 2131099672;
			
			// aapt resource value: 0x7f06001e
			public const int relativeLayout2 = 2131099678;
			
			// aapt resource value: 0x7f060007
			public const int relativeLayout3 = 2131099655;
			
			// aapt resource value: 0x7f060003
			public const int relativeLayout4 = 2131099651;
			
			// aapt resource value: 0x7f060015
			public const int relativeLayout5 = 2131099669;
			
			// aapt resource value: 0x7f060057
			public const int scrlaMain = 2131099735;
			
			// aapt resource value: 0x7f060058
			public const int scrollRoot = 2131099736;
			
			// aapt resource value: 0x7f060019
			public const int scrollView1 = 2131099673;
			
			// aapt resource value: 0x7f060012
			public const int scrollView2 = 2131099666;
			
			// aapt resource value: 0x7f060059
			public const int settingsTwitter = 2131099737;
			
			// aapt resource value: 0x7f060009
			public const int textView1 = 2131099657;
			
			// aapt resource value: 0x7f06002b
			public const int textView2 = 2131099691;
			
			// aapt resource value: 0x7f06005a
			public const int twitter = 2131099738;
			
			// aapt resource value: 0x7f06005b
			public const int twitterLayout = 2131099739;
			
			// aapt resource value: 0x7f06005c
			public const int txtSearchBox = 2131099740;
			
			// aapt resource value: 0x7f06005d
			public const int updateListGingerSoda = 2131099741;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		/// <summary>
		///  Auto-generated class containing references to assets for this application
		/// </summary>
		public partial class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int AboutView = 2130903040;
			
			// aapt resource value: 0x7f03000b
			public const int ActionBar = 2130903051;
			
			// aapt resource value: 0x7f030001
			public const int ActionBarView = 2130903041;
			
			// aapt resource value: 0x7f03000c
			public const int AlternateLayoutRepLawListItem = 2130903052;
			
			// aapt resource value: 0x7f030002
			public const int CatergoryListView = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int CatergoryView = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int MainView = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int RepLawOffline = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int ReplawsListView = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int SearchResultView = 2130903047;
			
			// aapt resource value: 0x7f03000d
			public const int SearchResultsScreenMain = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int SearchScreenMain = 2130903054;
			
			// aapt resource value: 0x7f030008
			public const int SearchView = 2130903048;
			
			// aapt resource value: 0x7f03000f
			public const int SplashScreenMain = 2130903055;
			
			// aapt resource value: 0x7f030009
			public const int SplashView = 2130903049;
			
			// aapt resource value: 0x7f030010
			public const int TermsScreenMain = 2130903056;
			
			// aapt resource value: 0x7f03000a
			public const int TermsView = 2130903050;
			
			// aapt resource value: 0x7f030011
			public const int UpdatesList = 2130903057;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		/// <summary>
		///  Auto-generated class containing references to assets for this application
		/// </summary>
		public partial class String
		{
			
			// aapt resource value: 0x7f040001
			public const int ApplicationName = 2130968577;
			
			// aapt resource value: 0x7f040000
			public const int Hello = 2130968576;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public partial class Style
		{
			
			// aapt resource value: 0x7f050000
			public const int CustomActionTheme = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int MyActionBar = 2131034113;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
	}
}
