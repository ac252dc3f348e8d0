#pragma warning disable 1591

namespace RideShare.Droid {
	
	
	/// <summary>
	///  Wrapper class for the resources inside of the resources directory  XA/Xamarin 
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
		}
		
		/// <summary>
		///  Wrapper class for the resources inside of the resources directory  XA/Xamarin 
		/// </summary>
		public partial class Animation {
			
			// aapt resource value: 0x7f040000
			public const int abc_fade_in = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int abc_fade_out = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int abc_slide_in_bottom = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int abc_slide_in_top = 2130968579;
			
			// aapt resource value: 0x7f040004
			public const int abc_slide_out_bottom = 2130968580;
			
			// aapt resource value: 0x7f040005
			public const int abc_slide_out_top = 2130968581;
			
			static Animation() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation() {
			}
		}
		
		/// <summary>
		///  Wrapper class for the resources inside of the resources directory  XA/Xamarin 
		/// </summary>
		public partial class Animator {
			
			// aapt resource value: 0x7f050000
			public const int frag_slide_in = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int frag_slide_out = 2131034113;
			
			static Animator() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animator() {
			}
		}
		
		/// <summary>
		///  Wrapper class for the resources inside of the resources directory  XA/Xamarin 
		/// </summary>
		public partial class Array {
			
			// aapt resource value: 0x7f0f0000
			public const int about_array = 2131689472;
			
			// aapt resource value: 0x7f0f0002
			public const int cities = 2131689474;
			
			// aapt resource value: 0x7f0f0001
			public const int cities_name = 2131689473;
			
			// aapt resource value: 0x7f0f0003
			public const int HowDidUHear = 2131689475;
			
			static Array() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array() {
			}
		}
		
		/// <summary>
		///  Wrapper class for the resources inside of the resources directory  XA/Xamarin 
		/// </summary>
		public partial class Attribute {
			
			// aapt resource value: 0x7f010010
			public const int actionBarDivider = 2130771984;
			
			// aapt resource value: 0x7f010011
			public const int actionBarItemBackground = 2130771985;
			
			// aapt resource value: 0x7f01000f
			public const int actionBarSize = 2130771983;
			
			// aapt resource value: 0x7f01000d
			public const int actionBarSplitStyle = 2130771981;
			
			// aapt resource value: 0x7f01000c
			public const int actionBarStyle = 2130771980;
			
			// aapt resource value: 0x7f010009
			public const int actionBarTabBarStyle = 2130771977;
			
			// aapt resource value: 0x7f010008
			public const int actionBarTabStyle = 2130771976;
			
			// aapt resource value: 0x7f01000a
			public const int actionBarTabTextStyle = 2130771978;
			
			// aapt resource value: 0x7f01000e
			public const int actionBarWidgetTheme = 2130771982;
			
			// aapt resource value: 0x7f010017
			public const int actionButtonStyle = 2130771991;
			
			// aapt resource value: 0x7f010048
			public const int actionDropDownStyle = 2130772040;
			
			// aapt resource value: 0x7f01004f
			public const int actionLayout = 2130772047;
			
			// aapt resource value: 0x7f010012
			public const int actionMenuTextAppearance = 2130771986;
			
			// aapt resource value: 0x7f010013
			public const int actionMenuTextColor = 2130771987;
			
			// aapt resource value: 0x7f01003d
			public const int actionModeBackground = 2130772029;
			
			// aapt resource value: 0x7f01003c
			public const int actionModeCloseButtonStyle = 2130772028;
			
			// aapt resource value: 0x7f01003f
			public const int actionModeCloseDrawable = 2130772031;
			
			// aapt resource value: 0x7f010041
			public const int actionModeCopyDrawable = 2130772033;
			
			// aapt resource value: 0x7f010040
			public const int actionModeCutDrawable = 2130772032;
			
			// aapt resource value: 0x7f010045
			public const int actionModeFindDrawable = 2130772037;
			
			// aapt resource value: 0x7f010042
			public const int actionModePasteDrawable = 2130772034;
			
			// aapt resource value: 0x7f010047
			public const int actionModePopupWindowStyle = 2130772039;
			
			// aapt resource value: 0x7f010043
			public const int actionModeSelectAllDrawable = 2130772035;
			
			// aapt resource value: 0x7f010044
			public const int actionModeShareDrawable = 2130772036;
			
			// aapt resource value: 0x7f01003e
			public const int actionModeSplitBackground = 2130772030;
			
			// aapt resource value: 0x7f01003b
			public const int actionModeStyle = 2130772027;
			
			// aapt resource value: 0x7f010046
			public const int actionModeWebSearchDrawable = 2130772038;
			
			// aapt resource value: 0x7f01000b
			public const int actionOverflowButtonStyle = 2130771979;
			
			// aapt resource value: 0x7f010051
			public const int actionProviderClass = 2130772049;
			
			// aapt resource value: 0x7f010050
			public const int actionViewClass = 2130772048;
			
			// aapt resource value: 0x7f01006d
			public const int activityChooserViewStyle = 2130772077;
			
			// aapt resource value: 0x7f01006f
			public const int adSize = 2130772079;
			
			// aapt resource value: 0x7f010070
			public const int adSizes = 2130772080;
			
			// aapt resource value: 0x7f010071
			public const int adUnitId = 2130772081;
			
			// aapt resource value: 0x7f010083
			public const int ahBarColor = 2130772099;
			
			// aapt resource value: 0x7f01008b
			public const int ahBarLength = 2130772107;
			
			// aapt resource value: 0x7f01008a
			public const int ahBarWidth = 2130772106;
			
			// aapt resource value: 0x7f010088
			public const int ahCircleColor = 2130772104;
			
			// aapt resource value: 0x7f010087
			public const int ahDelayMillis = 2130772103;
			
			// aapt resource value: 0x7f010089
			public const int ahRadius = 2130772105;
			
			// aapt resource value: 0x7f010084
			public const int ahRimColor = 2130772100;
			
			// aapt resource value: 0x7f010085
			public const int ahRimWidth = 2130772101;
			
			// aapt resource value: 0x7f010086
			public const int ahSpinSpeed = 2130772102;
			
			// aapt resource value: 0x7f010080
			public const int ahText = 2130772096;
			
			// aapt resource value: 0x7f010081
			public const int ahTextColor = 2130772097;
			
			// aapt resource value: 0x7f010082
			public const int ahTextSize = 2130772098;
			
			// aapt resource value: 0x7f010030
			public const int background = 2130772016;
			
			// aapt resource value: 0x7f010032
			public const int backgroundSplit = 2130772018;
			
			// aapt resource value: 0x7f010031
			public const int backgroundStacked = 2130772017;
			
			// aapt resource value: 0x7f010019
			public const int buttonBarButtonStyle = 2130771993;
			
			// aapt resource value: 0x7f010018
			public const int buttonBarStyle = 2130771992;
			
			// aapt resource value: 0x7f010073
			public const int cameraBearing = 2130772083;
			
			// aapt resource value: 0x7f010074
			public const int cameraTargetLat = 2130772084;
			
			// aapt resource value: 0x7f010075
			public const int cameraTargetLng = 2130772085;
			
			// aapt resource value: 0x7f010076
			public const int cameraTilt = 2130772086;
			
			// aapt resource value: 0x7f010077
			public const int cameraZoom = 2130772087;
			
			// aapt resource value: 0x7f010098
			public const int confirm_logout = 2130772120;
			
			// aapt resource value: 0x7f010033
			public const int customNavigationLayout = 2130772019;
			
			// aapt resource value: 0x7f010055
			public const int disableChildrenWhenDisabled = 2130772053;
			
			// aapt resource value: 0x7f010029
			public const int displayOptions = 2130772009;
			
			// aapt resource value: 0x7f01002f
			public const int divider = 2130772015;
			
			// aapt resource value: 0x7f01001c
			public const int dividerHorizontal = 2130771996;
			
			// aapt resource value: 0x7f010057
			public const int dividerPadding = 2130772055;
			
			// aapt resource value: 0x7f01001b
			public const int dividerVertical = 2130771995;
			
			// aapt resource value: 0x7f010092
			public const int done_button_background = 2130772114;
			
			// aapt resource value: 0x7f010090
			public const int done_button_text = 2130772112;
			
			// aapt resource value: 0x7f010022
			public const int dropDownListViewStyle = 2130772002;
			
			// aapt resource value: 0x7f010049
			public const int dropdownListPreferredItemHeight = 2130772041;
			
			// aapt resource value: 0x7f01006c
			public const int expandActivityOverflowButtonDrawable = 2130772076;
			
			// aapt resource value: 0x7f010000
			public const int externalRouteEnabledDrawable = 2130771968;
			
			// aapt resource value: 0x7f01008d
			public const int extra_fields = 2130772109;
			
			// aapt resource value: 0x7f010099
			public const int fetch_user_info = 2130772121;
			
			// aapt resource value: 0x7f01009e
			public const int font = 2130772126;
			
			// aapt resource value: 0x7f010027
			public const int height = 2130772007;
			
			// aapt resource value: 0x7f010014
			public const int homeAsUpIndicator = 2130771988;
			
			// aapt resource value: 0x7f010034
			public const int homeLayout = 2130772020;
			
			// aapt resource value: 0x7f01002d
			public const int icon = 2130772013;
			
			// aapt resource value: 0x7f01005b
			public const int iconifiedByDefault = 2130772059;
			
			// aapt resource value: 0x7f010036
			public const int indeterminateProgressStyle = 2130772022;
			
			// aapt resource value: 0x7f01006b
			public const int initialActivityCount = 2130772075;
			
			// aapt resource value: 0x7f01005a
			public const int isLightTheme = 2130772058;
			
			// aapt resource value: 0x7f01009d
			public const int is_cropped = 2130772125;
			
			// aapt resource value: 0x7f010038
			public const int itemPadding = 2130772024;
			
			// aapt resource value: 0x7f01004d
			public const int listChoiceBackgroundIndicator = 2130772045;
			
			// aapt resource value: 0x7f010023
			public const int listPopupWindowStyle = 2130772003;
			
			// aapt resource value: 0x7f01001d
			public const int listPreferredItemHeight = 2130771997;
			
			// aapt resource value: 0x7f01001f
			public const int listPreferredItemHeightLarge = 2130771999;
			
			// aapt resource value: 0x7f01001e
			public const int listPreferredItemHeightSmall = 2130771998;
			
			// aapt resource value: 0x7f010020
			public const int listPreferredItemPaddingLeft = 2130772000;
			
			// aapt resource value: 0x7f010021
			public const int listPreferredItemPaddingRight = 2130772001;
			
			// aapt resource value: 0x7f01009a
			public const int login_text = 2130772122;
			
			// aapt resource value: 0x7f01002e
			public const int logo = 2130772014;
			
			// aapt resource value: 0x7f01009b
			public const int logout_text = 2130772123;
			
			// aapt resource value: 0x7f010072
			public const int mapType = 2130772082;
			
			// aapt resource value: 0x7f010001
			public const int mediaRouteButtonStyle = 2130771969;
			
			// aapt resource value: 0x7f010003
			public const int mediaRouteConnectingDrawable = 2130771971;
			
			// aapt resource value: 0x7f010002
			public const int mediaRouteOffDrawable = 2130771970;
			
			// aapt resource value: 0x7f010004
			public const int mediaRouteOnDrawable = 2130771972;
			
			// aapt resource value: 0x7f010093
			public const int multi_select = 2130772115;
			
			// aapt resource value: 0x7f010028
			public const int navigationMode = 2130772008;
			
			// aapt resource value: 0x7f01003a
			public const int paddingEnd = 2130772026;
			
			// aapt resource value: 0x7f010039
			public const int paddingStart = 2130772025;
			
			// aapt resource value: 0x7f01004c
			public const int panelMenuListTheme = 2130772044;
			
			// aapt resource value: 0x7f01004b
			public const int panelMenuListWidth = 2130772043;
			
			// aapt resource value: 0x7f01004a
			public const int popupMenuStyle = 2130772042;
			
			// aapt resource value: 0x7f010054
			public const int popupPromptView = 2130772052;
			
			// aapt resource value: 0x7f01009c
			public const int preset_size = 2130772124;
			
			// aapt resource value: 0x7f010037
			public const int progressBarPadding = 2130772023;
			
			// aapt resource value: 0x7f010035
			public const int progressBarStyle = 2130772021;
			
			// aapt resource value: 0x7f010052
			public const int prompt = 2130772050;
			
			// aapt resource value: 0x7f01005c
			public const int queryHint = 2130772060;
			
			// aapt resource value: 0x7f010094
			public const int radius_in_meters = 2130772116;
			
			// aapt resource value: 0x7f010095
			public const int results_limit = 2130772117;
			
			// aapt resource value: 0x7f01005d
			public const int searchDropdownBackground = 2130772061;
			
			// aapt resource value: 0x7f010066
			public const int searchResultListItemHeight = 2130772070;
			
			// aapt resource value: 0x7f01006a
			public const int searchViewAutoCompleteTextView = 2130772074;
			
			// aapt resource value: 0x7f01005e
			public const int searchViewCloseIcon = 2130772062;
			
			// aapt resource value: 0x7f010062
			public const int searchViewEditQuery = 2130772066;
			
			// aapt resource value: 0x7f010063
			public const int searchViewEditQueryBackground = 2130772067;
			
			// aapt resource value: 0x7f01005f
			public const int searchViewGoIcon = 2130772063;
			
			// aapt resource value: 0x7f010060
			public const int searchViewSearchIcon = 2130772064;
			
			// aapt resource value: 0x7f010064
			public const int searchViewTextField = 2130772068;
			
			// aapt resource value: 0x7f010065
			public const int searchViewTextFieldRight = 2130772069;
			
			// aapt resource value: 0x7f010061
			public const int searchViewVoiceIcon = 2130772065;
			
			// aapt resource value: 0x7f010096
			public const int search_text = 2130772118;
			
			// aapt resource value: 0x7f01001a
			public const int selectableItemBackground = 2130771994;
			
			// aapt resource value: 0x7f01004e
			public const int showAsAction = 2130772046;
			
			// aapt resource value: 0x7f010056
			public const int showDividers = 2130772054;
			
			// aapt resource value: 0x7f01008c
			public const int show_pictures = 2130772108;
			
			// aapt resource value: 0x7f010097
			public const int show_search_box = 2130772119;
			
			// aapt resource value: 0x7f01008e
			public const int show_title_bar = 2130772110;
			
			// aapt resource value: 0x7f010059
			public const int spinnerDropDownItemStyle = 2130772057;
			
			// aapt resource value: 0x7f010053
			public const int spinnerMode = 2130772051;
			
			// aapt resource value: 0x7f010058
			public const int spinnerStyle = 2130772056;
			
			// aapt resource value: 0x7f01002a
			public const int subtitle = 2130772010;
			
			// aapt resource value: 0x7f01002c
			public const int subtitleTextStyle = 2130772012;
			
			// aapt resource value: 0x7f01006e
			public const int textAllCaps = 2130772078;
			
			// aapt resource value: 0x7f010015
			public const int textAppearanceLargePopupMenu = 2130771989;
			
			// aapt resource value: 0x7f010024
			public const int textAppearanceListItem = 2130772004;
			
			// aapt resource value: 0x7f010025
			public const int textAppearanceListItemSmall = 2130772005;
			
			// aapt resource value: 0x7f010068
			public const int textAppearanceSearchResultSubtitle = 2130772072;
			
			// aapt resource value: 0x7f010067
			public const int textAppearanceSearchResultTitle = 2130772071;
			
			// aapt resource value: 0x7f010016
			public const int textAppearanceSmallPopupMenu = 2130771990;
			
			// aapt resource value: 0x7f010069
			public const int textColorSearchUrl = 2130772073;
			
			// aapt resource value: 0x7f010026
			public const int title = 2130772006;
			
			// aapt resource value: 0x7f01002b
			public const int titleTextStyle = 2130772011;
			
			// aapt resource value: 0x7f010091
			public const int title_bar_background = 2130772113;
			
			// aapt resource value: 0x7f01008f
			public const int title_text = 2130772111;
			
			// aapt resource value: 0x7f010078
			public const int uiCompass = 2130772088;
			
			// aapt resource value: 0x7f010079
			public const int uiRotateGestures = 2130772089;
			
			// aapt resource value: 0x7f01007a
			public const int uiScrollGestures = 2130772090;
			
			// aapt resource value: 0x7f01007b
			public const int uiTiltGestures = 2130772091;
			
			// aapt resource value: 0x7f01007c
			public const int uiZoomControls = 2130772092;
			
			// aapt resource value: 0x7f01007d
			public const int uiZoomGestures = 2130772093;
			
			// aapt resource value: 0x7f01007e
			public const int useViewLifecycle = 2130772094;
			
			// aapt resource value: 0x7f010005
			public const int windowActionBar = 2130771973;
			
			// aapt resource value: 0x7f010006
			public const int windowActionBarOverlay = 2130771974;
			
			// aapt resource value: 0x7f010007
			public const int windowSplitActionBar = 2130771975;
			
			// aapt resource value: 0x7f01007f
			public const int zOrderOnTop = 2130772095;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		/// <summary>
		///  Wrapper class for the resources inside of the resources directory  XA/Xamarin 
		/// </summary>
		public partial class Boolean {
			
			// aapt resource value: 0x7f0b0000
			public const int abc_action_bar_embed_tabs_pre_jb = 2131427328;
			
			// aapt resource value: 0x7f0b0001
			public const int abc_action_bar_expanded_action_views_exclusive = 2131427329;
			
			// aapt resource value: 0x7f0b0005
			public const int abc_config_actionMenuItemAllCaps = 2131427333;
			
			// aapt resource value: 0x7f0b0004
			public const int abc_config_allowActionMenuItemTextWithIcon = 2131427332;
			
			// aapt resource value: 0x7f0b0003
			public const int abc_config_showMenuShortcutsWhenKeyboardPresent = 2131427331;
			
			// aapt resource value: 0x7f0b0002
			public const int abc_split_action_bar_is_narrow = 2131427330;
			
			static Boolean() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean() {
			}
		}
		
		/// <summary>
		///  Wrapper class for the resources inside of the resources directory  XA/Xamarin 
		/// </summary>
		public partial class Color {
			
			// aapt resource value: 0x7f0c0014
			public const int abc_search_url_text_holo = 2131492884;
			
			// aapt resource value: 0x7f0c0000
			public const int abc_search_url_text_normal = 2131492864;
			
			// aapt resource value: 0x7f0c0002
			public const int abc_search_url_text_pressed = 2131492866;
			
			// aapt resource value: 0x7f0c0001
			public const int abc_search_url_text_selected = 2131492865;
			
			// aapt resource value: 0x7f0c000f
			public const int com_facebook_blue = 2131492879;
			
			// aapt resource value: 0x7f0c0013
			public const int com_facebook_loginview_text_color = 2131492883;
			
			// aapt resource value: 0x7f0c000d
			public const int com_facebook_picker_search_bar_background = 2131492877;
			
			// aapt resource value: 0x7f0c000e
			public const int com_facebook_picker_search_bar_text = 2131492878;
			
			// aapt resource value: 0x7f0c0011
			public const int com_facebook_usersettingsfragment_connected_shadow_color = 2131492881;
			
			// aapt resource value: 0x7f0c0010
			public const int com_facebook_usersettingsfragment_connected_text_color = 2131492880;
			
			// aapt resource value: 0x7f0c0012
			public const int com_facebook_usersettingsfragment_not_connected_text_color = 2131492882;
			
			// aapt resource value: 0x7f0c000c
			public const int common_action_bar_splitter = 2131492876;
			
			// aapt resource value: 0x7f0c0003
			public const int common_signin_btn_dark_text_default = 2131492867;
			
			// aapt resource value: 0x7f0c0005
			public const int common_signin_btn_dark_text_disabled = 2131492869;
			
			// aapt resource value: 0x7f0c0006
			public const int common_signin_btn_dark_text_focused = 2131492870;
			
			// aapt resource value: 0x7f0c0004
			public const int common_signin_btn_dark_text_pressed = 2131492868;
			
			// aapt resource value: 0x7f0c000b
			public const int common_signin_btn_default_background = 2131492875;
			
			// aapt resource value: 0x7f0c0007
			public const int common_signin_btn_light_text_default = 2131492871;
			
			// aapt resource value: 0x7f0c0009
			public const int common_signin_btn_light_text_disabled = 2131492873;
			
			// aapt resource value: 0x7f0c000a
			public const int common_signin_btn_light_text_focused = 2131492874;
			
			// aapt resource value: 0x7f0c0008
			public const int common_signin_btn_light_text_pressed = 2131492872;
			
			// aapt resource value: 0x7f0c0015
			public const int common_signin_btn_text_dark = 2131492885;
			
			// aapt resource value: 0x7f0c0016
			public const int common_signin_btn_text_light = 2131492886;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		/// <summary>
		///  Wrapper class for the resources inside of the resources directory  XA/Xamarin 
		/// </summary>
		public partial class Dimension {
			
			// aapt resource value: 0x7f0d0002
			public const int abc_action_bar_default_height = 2131558402;
			
			// aapt resource value: 0x7f0d0003
			public const int abc_action_bar_icon_vertical_padding = 2131558403;
			
			// aapt resource value: 0x7f0d000a
			public const int abc_action_bar_progress_bar_size = 2131558410;
			
			// aapt resource value: 0x7f0d0009
			public const int abc_action_bar_stacked_max_height = 2131558409;
			
			// aapt resource value: 0x7f0d0001
			public const int abc_action_bar_stacked_tab_max_width = 2131558401;
			
			// aapt resource value: 0x7f0d0007
			public const int abc_action_bar_subtitle_bottom_margin = 2131558407;
			
			// aapt resource value: 0x7f0d0005
			public const int abc_action_bar_subtitle_text_size = 2131558405;
			
			// aapt resource value: 0x7f0d0006
			public const int abc_action_bar_subtitle_top_margin = 2131558406;
			
			// aapt resource value: 0x7f0d0004
			public const int abc_action_bar_title_text_size = 2131558404;
			
			// aapt resource value: 0x7f0d0008
			public const int abc_action_button_min_width = 2131558408;
			
			// aapt resource value: 0x7f0d0000
			public const int abc_config_prefDialogWidth = 2131558400;
			
			// aapt resource value: 0x7f0d0010
			public const int abc_dropdownitem_icon_width = 2131558416;
			
			// aapt resource value: 0x7f0d000e
			public const int abc_dropdownitem_text_padding_left = 2131558414;
			
			// aapt resource value: 0x7f0d000f
			public const int abc_dropdownitem_text_padding_right = 2131558415;
			
			// aapt resource value: 0x7f0d000b
			public const int abc_panel_menu_list_width = 2131558411;
			
			// aapt resource value: 0x7f0d000d
			public const int abc_search_view_preferred_width = 2131558413;
			
			// aapt resource value: 0x7f0d000c
			public const int abc_search_view_text_min_width = 2131558412;
			
			// aapt resource value: 0x7f0d0019
			public const int com_facebook_loginview_compound_drawable_padding = 2131558425;
			
			// aapt resource value: 0x7f0d0018
			public const int com_facebook_loginview_padding_bottom = 2131558424;
			
			// aapt resource value: 0x7f0d0015
			public const int com_facebook_loginview_padding_left = 2131558421;
			
			// aapt resource value: 0x7f0d0016
			public const int com_facebook_loginview_padding_right = 2131558422;
			
			// aapt resource value: 0x7f0d0017
			public const int com_facebook_loginview_padding_top = 2131558423;
			
			// aapt resource value: 0x7f0d001a
			public const int com_facebook_loginview_text_size = 2131558426;
			
			// aapt resource value: 0x7f0d0012
			public const int com_facebook_picker_divider_width = 2131558418;
			
			// aapt resource value: 0x7f0d0011
			public const int com_facebook_picker_place_image_size = 2131558417;
			
			// aapt resource value: 0x7f0d001d
			public const int com_facebook_profilepictureview_preset_size_large = 2131558429;
			
			// aapt resource value: 0x7f0d001c
			public const int com_facebook_profilepictureview_preset_size_normal = 2131558428;
			
			// aapt resource value: 0x7f0d001b
			public const int com_facebook_profilepictureview_preset_size_small = 2131558427;
			
			// aapt resource value: 0x7f0d001e
			public const int com_facebook_tooltip_horizontal_padding = 2131558430;
			
			// aapt resource value: 0x7f0d0014
			public const int com_facebook_usersettingsfragment_profile_picture_height = 2131558420;
			
			// aapt resource value: 0x7f0d0013
			public const int com_facebook_usersettingsfragment_profile_picture_width = 2131558419;
			
			// aapt resource value: 0x7f0d001f
			public const int donate_left_margin_controls = 2131558431;
			
			// aapt resource value: 0x7f0d0020
			public const int donate_right_margin_controls = 2131558432;
			
			// aapt resource value: 0x7f0d0021
			public const int edittext_min_width = 2131558433;
			
			// aapt resource value: 0x7f0d0022
			public const int height_default_button = 2131558434;
			
			// aapt resource value: 0x7f0d0023
			public const int padding_refer_friend_fragment = 2131558435;
			
			// aapt resource value: 0x7f0d0024
			public const int refer_friend_share_button_width = 2131558436;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		/// <summary>
		///  Wrapper class for the resources inside of the resources directory  XA/Xamarin 
		/// </summary>
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int ab_background_textured_droid = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int ab_bottom_solid_droid = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int ab_solid_droid = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int ab_stacked_solid_droid = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int ab_texture_tile_droid = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int ab_transparent_droid = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int abc_ab_bottom_solid_dark_holo = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int abc_ab_bottom_solid_light_holo = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int abc_ab_bottom_transparent_dark_holo = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int abc_ab_bottom_transparent_light_holo = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int abc_ab_share_pack_holo_dark = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int abc_ab_share_pack_holo_light = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int abc_ab_solid_dark_holo = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int abc_ab_solid_light_holo = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int abc_ab_stacked_solid_dark_holo = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int abc_ab_stacked_solid_light_holo = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int abc_ab_stacked_transparent_dark_holo = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int abc_ab_stacked_transparent_light_holo = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int abc_ab_transparent_dark_holo = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int abc_ab_transparent_light_holo = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int abc_cab_background_bottom_holo_dark = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int abc_cab_background_bottom_holo_light = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int abc_cab_background_top_holo_dark = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int abc_cab_background_top_holo_light = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int abc_ic_ab_back_holo_dark = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int abc_ic_ab_back_holo_light = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int abc_ic_cab_done_holo_dark = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int abc_ic_cab_done_holo_light = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int abc_ic_clear = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int abc_ic_clear_disabled = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int abc_ic_clear_holo_light = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int abc_ic_clear_normal = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int abc_ic_clear_search_api_disabled_holo_light = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int abc_ic_clear_search_api_holo_light = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int abc_ic_commit_search_api_holo_dark = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int abc_ic_commit_search_api_holo_light = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int abc_ic_go = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int abc_ic_go_search_api_holo_light = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int abc_ic_menu_moreoverflow_normal_holo_dark = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int abc_ic_menu_moreoverflow_normal_holo_light = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int abc_ic_menu_share_holo_dark = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int abc_ic_menu_share_holo_light = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int abc_ic_search = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int abc_ic_search_api_holo_light = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int abc_ic_voice_search = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int abc_ic_voice_search_api_holo_light = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int abc_item_background_holo_dark = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int abc_item_background_holo_light = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int abc_list_divider_holo_dark = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int abc_list_divider_holo_light = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int abc_list_focused_holo = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int abc_list_longpressed_holo = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int abc_list_pressed_holo_dark = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int abc_list_pressed_holo_light = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int abc_list_selector_background_transition_holo_dark = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int abc_list_selector_background_transition_holo_light = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int abc_list_selector_disabled_holo_dark = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int abc_list_selector_disabled_holo_light = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int abc_list_selector_holo_dark = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int abc_list_selector_holo_light = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int abc_menu_dropdown_panel_holo_dark = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int abc_menu_dropdown_panel_holo_light = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int abc_menu_hardkey_panel_holo_dark = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int abc_menu_hardkey_panel_holo_light = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int abc_search_dropdown_dark = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int abc_search_dropdown_light = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int abc_spinner_ab_default_holo_dark = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int abc_spinner_ab_default_holo_light = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int abc_spinner_ab_disabled_holo_dark = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int abc_spinner_ab_disabled_holo_light = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int abc_spinner_ab_focused_holo_dark = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int abc_spinner_ab_focused_holo_light = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int abc_spinner_ab_holo_dark = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int abc_spinner_ab_holo_light = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int abc_spinner_ab_pressed_holo_dark = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int abc_spinner_ab_pressed_holo_light = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int abc_tab_indicator_ab_holo = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int abc_tab_selected_focused_holo = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int abc_tab_selected_holo = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int abc_tab_selected_pressed_holo = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int abc_tab_unselected_pressed_holo = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int abc_textfield_search_default_holo_dark = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int abc_textfield_search_default_holo_light = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int abc_textfield_search_right_default_holo_dark = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int abc_textfield_search_right_default_holo_light = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int abc_textfield_search_right_selected_holo_dark = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int abc_textfield_search_right_selected_holo_light = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int abc_textfield_search_selected_holo_dark = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int abc_textfield_search_selected_holo_light = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int abc_textfield_searchview_holo_dark = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int abc_textfield_searchview_holo_light = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int abc_textfield_searchview_right_holo_dark = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int abc_textfield_searchview_right_holo_light = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int bg_beta = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int bg_cell_donation = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public const int bg_default_shadow = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int bg_driver_view = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int bg_login = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int bg_login_1 = 2130837602;
			
			// aapt resource value: 0x7f020063
			public const int bg_profile = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int bg_request_ride = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int bg_request_ride_repeat = 2130837605;
			
			// aapt resource value: 0x7f020066
			public const int bg_splash = 2130837606;
			
			// aapt resource value: 0x7f020067
			public const int bg_welcome1 = 2130837607;
			
			// aapt resource value: 0x7f020068
			public const int bg_welcome_1 = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int bg_welcome_2 = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public const int bg_welcome_3 = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int bg_welcome_4 = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public const int br_referal_code = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public const int bt_cancel_request = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public const int bt_navigate_driver = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public const int btn_blue_default = 2130837615;
			
			// aapt resource value: 0x7f020070
			public const int btn_call_passenger = 2130837616;
			
			// aapt resource value: 0x7f020071
			public const int btn_cancel_request = 2130837617;
			
			// aapt resource value: 0x7f020072
			public const int btn_green_default = 2130837618;
			
			// aapt resource value: 0x7f020073
			public const int btn_navigate_driver = 2130837619;
			
			// aapt resource value: 0x7f020074
			public const int com_facebook_button_blue = 2130837620;
			
			// aapt resource value: 0x7f020075
			public const int com_facebook_button_blue_focused = 2130837621;
			
			// aapt resource value: 0x7f020076
			public const int com_facebook_button_blue_normal = 2130837622;
			
			// aapt resource value: 0x7f020077
			public const int com_facebook_button_blue_pressed = 2130837623;
			
			// aapt resource value: 0x7f020078
			public const int com_facebook_button_check = 2130837624;
			
			// aapt resource value: 0x7f020079
			public const int com_facebook_button_check_off = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public const int com_facebook_button_check_on = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public const int com_facebook_button_grey_focused = 2130837627;
			
			// aapt resource value: 0x7f02007c
			public const int com_facebook_button_grey_normal = 2130837628;
			
			// aapt resource value: 0x7f02007d
			public const int com_facebook_button_grey_pressed = 2130837629;
			
			// aapt resource value: 0x7f02007e
			public const int com_facebook_close = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public const int com_facebook_inverse_icon = 2130837631;
			
			// aapt resource value: 0x7f020080
			public const int com_facebook_list_divider = 2130837632;
			
			// aapt resource value: 0x7f020081
			public const int com_facebook_list_section_header_background = 2130837633;
			
			// aapt resource value: 0x7f020082
			public const int com_facebook_loginbutton_silver = 2130837634;
			
			// aapt resource value: 0x7f020083
			public const int com_facebook_logo = 2130837635;
			
			// aapt resource value: 0x7f0200f6
			public const int com_facebook_picker_default_separator_color = 2130837750;
			
			// aapt resource value: 0x7f020084
			public const int com_facebook_picker_item_background = 2130837636;
			
			// aapt resource value: 0x7f020085
			public const int com_facebook_picker_list_focused = 2130837637;
			
			// aapt resource value: 0x7f020086
			public const int com_facebook_picker_list_longpressed = 2130837638;
			
			// aapt resource value: 0x7f020087
			public const int com_facebook_picker_list_pressed = 2130837639;
			
			// aapt resource value: 0x7f020088
			public const int com_facebook_picker_list_selector = 2130837640;
			
			// aapt resource value: 0x7f020089
			public const int com_facebook_picker_list_selector_background_transition = 2130837641;
			
			// aapt resource value: 0x7f02008a
			public const int com_facebook_picker_list_selector_disabled = 2130837642;
			
			// aapt resource value: 0x7f02008b
			public const int com_facebook_picker_magnifier = 2130837643;
			
			// aapt resource value: 0x7f02008c
			public const int com_facebook_picker_top_button = 2130837644;
			
			// aapt resource value: 0x7f02008d
			public const int com_facebook_place_default_icon = 2130837645;
			
			// aapt resource value: 0x7f02008e
			public const int com_facebook_profile_default_icon = 2130837646;
			
			// aapt resource value: 0x7f02008f
			public const int com_facebook_profile_picture_blank_portrait = 2130837647;
			
			// aapt resource value: 0x7f020090
			public const int com_facebook_profile_picture_blank_square = 2130837648;
			
			// aapt resource value: 0x7f020091
			public const int com_facebook_tooltip_black_background = 2130837649;
			
			// aapt resource value: 0x7f020092
			public const int com_facebook_tooltip_black_bottomnub = 2130837650;
			
			// aapt resource value: 0x7f020093
			public const int com_facebook_tooltip_black_topnub = 2130837651;
			
			// aapt resource value: 0x7f020094
			public const int com_facebook_tooltip_black_xout = 2130837652;
			
			// aapt resource value: 0x7f020095
			public const int com_facebook_tooltip_blue_background = 2130837653;
			
			// aapt resource value: 0x7f020096
			public const int com_facebook_tooltip_blue_bottomnub = 2130837654;
			
			// aapt resource value: 0x7f020097
			public const int com_facebook_tooltip_blue_topnub = 2130837655;
			
			// aapt resource value: 0x7f020098
			public const int com_facebook_tooltip_blue_xout = 2130837656;
			
			// aapt resource value: 0x7f020099
			public const int com_facebook_top_background = 2130837657;
			
			// aapt resource value: 0x7f02009a
			public const int com_facebook_top_button = 2130837658;
			
			// aapt resource value: 0x7f02009b
			public const int com_facebook_usersettingsfragment_background_gradient = 2130837659;
			
			// aapt resource value: 0x7f02009c
			public const int common_signin_btn_icon_dark = 2130837660;
			
			// aapt resource value: 0x7f02009d
			public const int common_signin_btn_icon_disabled_dark = 2130837661;
			
			// aapt resource value: 0x7f02009e
			public const int common_signin_btn_icon_disabled_focus_dark = 2130837662;
			
			// aapt resource value: 0x7f02009f
			public const int common_signin_btn_icon_disabled_focus_light = 2130837663;
			
			// aapt resource value: 0x7f0200a0
			public const int common_signin_btn_icon_disabled_light = 2130837664;
			
			// aapt resource value: 0x7f0200a1
			public const int common_signin_btn_icon_focus_dark = 2130837665;
			
			// aapt resource value: 0x7f0200a2
			public const int common_signin_btn_icon_focus_light = 2130837666;
			
			// aapt resource value: 0x7f0200a3
			public const int common_signin_btn_icon_light = 2130837667;
			
			// aapt resource value: 0x7f0200a4
			public const int common_signin_btn_icon_normal_dark = 2130837668;
			
			// aapt resource value: 0x7f0200a5
			public const int common_signin_btn_icon_normal_light = 2130837669;
			
			// aapt resource value: 0x7f0200a6
			public const int common_signin_btn_icon_pressed_dark = 2130837670;
			
			// aapt resource value: 0x7f0200a7
			public const int common_signin_btn_icon_pressed_light = 2130837671;
			
			// aapt resource value: 0x7f0200a8
			public const int common_signin_btn_text_dark = 2130837672;
			
			// aapt resource value: 0x7f0200a9
			public const int common_signin_btn_text_disabled_dark = 2130837673;
			
			// aapt resource value: 0x7f0200aa
			public const int common_signin_btn_text_disabled_focus_dark = 2130837674;
			
			// aapt resource value: 0x7f0200ab
			public const int common_signin_btn_text_disabled_focus_light = 2130837675;
			
			// aapt resource value: 0x7f0200ac
			public const int common_signin_btn_text_disabled_light = 2130837676;
			
			// aapt resource value: 0x7f0200ad
			public const int common_signin_btn_text_focus_dark = 2130837677;
			
			// aapt resource value: 0x7f0200ae
			public const int common_signin_btn_text_focus_light = 2130837678;
			
			// aapt resource value: 0x7f0200af
			public const int common_signin_btn_text_light = 2130837679;
			
			// aapt resource value: 0x7f0200b0
			public const int common_signin_btn_text_normal_dark = 2130837680;
			
			// aapt resource value: 0x7f0200b1
			public const int common_signin_btn_text_normal_light = 2130837681;
			
			// aapt resource value: 0x7f0200b2
			public const int common_signin_btn_text_pressed_dark = 2130837682;
			
			// aapt resource value: 0x7f0200b3
			public const int common_signin_btn_text_pressed_light = 2130837683;
			
			// aapt resource value: 0x7f0200b4
			public const int default_separator = 2130837684;
			
			// aapt resource value: 0x7f0200b5
			public const int default_table_separator = 2130837685;
			
			// aapt resource value: 0x7f0200b6
			public const int donate_price_border = 2130837686;
			
			// aapt resource value: 0x7f0200b7
			public const int drawer_shadow_dark = 2130837687;
			
			// aapt resource value: 0x7f0200b8
			public const int drawer_shadow_light = 2130837688;
			
			// aapt resource value: 0x7f0200b9
			public const int driver_car_image = 2130837689;
			
			// aapt resource value: 0x7f0200ba
			public const int facebook = 2130837690;
			
			// aapt resource value: 0x7f0200bb
			public const int ic_ab_back = 2130837691;
			
			// aapt resource value: 0x7f0200bc
			public const int ic_action_accept = 2130837692;
			
			// aapt resource value: 0x7f0200bd
			public const int ic_action_edit = 2130837693;
			
			// aapt resource value: 0x7f0200be
			public const int ic_action_remove = 2130837694;
			
			// aapt resource value: 0x7f0200bf
			public const int ic_call_us = 2130837695;
			
			// aapt resource value: 0x7f0200c0
			public const int ic_donate_plus_button = 2130837696;
			
			// aapt resource value: 0x7f0200c1
			public const int ic_donate_subtract_button = 2130837697;
			
			// aapt resource value: 0x7f0200c2
			public const int ic_drawer_dark = 2130837698;
			
			// aapt resource value: 0x7f0200c3
			public const int ic_drawer_light = 2130837699;
			
			// aapt resource value: 0x7f0200c4
			public const int ic_email_us = 2130837700;
			
			// aapt resource value: 0x7f0200c5
			public const int ic_errorstatus = 2130837701;
			
			// aapt resource value: 0x7f0200c6
			public const int ic_facebook_login = 2130837702;
			
			// aapt resource value: 0x7f0200c7
			public const int ic_how_it_works = 2130837703;
			
			// aapt resource value: 0x7f0200c8
			public const int ic_launcher = 2130837704;
			
			// aapt resource value: 0x7f0200c9
			public const int ic_menu_refresh = 2130837705;
			
			// aapt resource value: 0x7f0200f7
			public const int ic_my_location = 2130837751;
			
			// aapt resource value: 0x7f0200f8
			public const int ic_pin_car = 2130837752;
			
			// aapt resource value: 0x7f0200f9
			public const int ic_pin_passenger = 2130837753;
			
			// aapt resource value: 0x7f0200ca
			public const int ic_plusone_medium_off_client = 2130837706;
			
			// aapt resource value: 0x7f0200cb
			public const int ic_plusone_small_off_client = 2130837707;
			
			// aapt resource value: 0x7f0200cc
			public const int ic_plusone_standard_off_client = 2130837708;
			
			// aapt resource value: 0x7f0200cd
			public const int ic_plusone_tall_off_client = 2130837709;
			
			// aapt resource value: 0x7f0200ce
			public const int ic_successstatus = 2130837710;
			
			// aapt resource value: 0x7f0200cf
			public const int ic_text_us = 2130837711;
			
			// aapt resource value: 0x7f0200fa
			public const int ic_track_car = 2130837754;
			
			// aapt resource value: 0x7f0200d0
			public const int ico_car = 2130837712;
			
			// aapt resource value: 0x7f0200d1
			public const int ico_card_cvv = 2130837713;
			
			// aapt resource value: 0x7f0200d2
			public const int ico_card_date = 2130837714;
			
			// aapt resource value: 0x7f0200d3
			public const int ico_card_name = 2130837715;
			
			// aapt resource value: 0x7f0200d4
			public const int ico_card_number = 2130837716;
			
			// aapt resource value: 0x7f0200d5
			public const int ico_geolocation = 2130837717;
			
			// aapt resource value: 0x7f0200d6
			public const int ico_menu = 2130837718;
			
			// aapt resource value: 0x7f0200d7
			public const int ico_pass = 2130837719;
			
			// aapt resource value: 0x7f0200d8
			public const int Icon = 2130837720;
			
			// aapt resource value: 0x7f0200d9
			public const int Icon_app = 2130837721;
			
			// aapt resource value: 0x7f0200da
			public const int list_divider = 2130837722;
			
			// aapt resource value: 0x7f0200db
			public const int logo_title = 2130837723;
			
			// aapt resource value: 0x7f0200dc
			public const int mr_ic_audio_vol = 2130837724;
			
			// aapt resource value: 0x7f0200dd
			public const int mr_ic_media_route_connecting_holo_dark = 2130837725;
			
			// aapt resource value: 0x7f0200de
			public const int mr_ic_media_route_connecting_holo_light = 2130837726;
			
			// aapt resource value: 0x7f0200df
			public const int mr_ic_media_route_disabled_holo_dark = 2130837727;
			
			// aapt resource value: 0x7f0200e0
			public const int mr_ic_media_route_disabled_holo_light = 2130837728;
			
			// aapt resource value: 0x7f0200e1
			public const int mr_ic_media_route_holo_dark = 2130837729;
			
			// aapt resource value: 0x7f0200e2
			public const int mr_ic_media_route_holo_light = 2130837730;
			
			// aapt resource value: 0x7f0200e3
			public const int mr_ic_media_route_off_holo_dark = 2130837731;
			
			// aapt resource value: 0x7f0200e4
			public const int mr_ic_media_route_off_holo_light = 2130837732;
			
			// aapt resource value: 0x7f0200e5
			public const int mr_ic_media_route_on_0_holo_dark = 2130837733;
			
			// aapt resource value: 0x7f0200e6
			public const int mr_ic_media_route_on_0_holo_light = 2130837734;
			
			// aapt resource value: 0x7f0200e7
			public const int mr_ic_media_route_on_1_holo_dark = 2130837735;
			
			// aapt resource value: 0x7f0200e8
			public const int mr_ic_media_route_on_1_holo_light = 2130837736;
			
			// aapt resource value: 0x7f0200e9
			public const int mr_ic_media_route_on_2_holo_dark = 2130837737;
			
			// aapt resource value: 0x7f0200ea
			public const int mr_ic_media_route_on_2_holo_light = 2130837738;
			
			// aapt resource value: 0x7f0200eb
			public const int mr_ic_media_route_on_holo_dark = 2130837739;
			
			// aapt resource value: 0x7f0200ec
			public const int mr_ic_media_route_on_holo_light = 2130837740;
			
			// aapt resource value: 0x7f0200ed
			public const int pin_user_dm = 2130837741;
			
			// aapt resource value: 0x7f0200ee
			public const int pin_user_loc = 2130837742;
			
			// aapt resource value: 0x7f0200ef
			public const int rectangle_rounded_gray_border = 2130837743;
			
			// aapt resource value: 0x7f0200f0
			public const int roundedbg = 2130837744;
			
			// aapt resource value: 0x7f0200f1
			public const int roundedbgdark = 2130837745;
			
			// aapt resource value: 0x7f0200f2
			public const int share_screen = 2130837746;
			
			// aapt resource value: 0x7f0200f3
			public const int share_socialmedia = 2130837747;
			
			// aapt resource value: 0x7f0200f4
			public const int twitter = 2130837748;
			
			// aapt resource value: 0x7f0200f5
			public const int user = 2130837749;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		/// <summary>
		///  Wrapper class for the resources inside of the resources directory  XA/Xamarin 
		/// </summary>
		public partial class Id {
			
			// aapt resource value: 0x7f0a005b
			public const int acceptButton = 2131361883;
			
			// aapt resource value: 0x7f0a011b
			public const int acceptRideBtn = 2131362075;
			
			// aapt resource value: 0x7f0a011c
			public const int acceptRideFirstname = 2131362076;
			
			// aapt resource value: 0x7f0a011d
			public const int acceptRideLayout = 2131362077;
			
			// aapt resource value: 0x7f0a0021
			public const int action_bar = 2131361825;
			
			// aapt resource value: 0x7f0a0015
			public const int action_bar_activity_content = 2131361813;
			
			// aapt resource value: 0x7f0a0020
			public const int action_bar_container = 2131361824;
			
			// aapt resource value: 0x7f0a0024
			public const int action_bar_overlay_layout = 2131361828;
			
			// aapt resource value: 0x7f0a001f
			public const int action_bar_root = 2131361823;
			
			// aapt resource value: 0x7f0a0028
			public const int action_bar_subtitle = 2131361832;
			
			// aapt resource value: 0x7f0a0027
			public const int action_bar_title = 2131361831;
			
			// aapt resource value: 0x7f0a0022
			public const int action_context_bar = 2131361826;
			
			// aapt resource value: 0x7f0a011a
			public const int action_driver_mode = 2131362074;
			
			// aapt resource value: 0x7f0a0016
			public const int action_menu_divider = 2131361814;
			
			// aapt resource value: 0x7f0a0017
			public const int action_menu_presenter = 2131361815;
			
			// aapt resource value: 0x7f0a0029
			public const int action_mode_close_button = 2131361833;
			
			// aapt resource value: 0x7f0a002a
			public const int activity_chooser_view_content = 2131361834;
			
			// aapt resource value: 0x7f0a0092
			public const int addButton = 2131361938;
			
			// aapt resource value: 0x7f0a00cf
			public const int addCardButton = 2131361999;
			
			// aapt resource value: 0x7f0a011e
			public const int address_text = 2131362078;
			
			// aapt resource value: 0x7f0a011f
			public const int addressSearch = 2131362079;
			
			// aapt resource value: 0x7f0a000b
			public const int always = 2131361803;
			
			// aapt resource value: 0x7f0a0120
			public const int applyGiftButton = 2131362080;
			
			// aapt resource value: 0x7f0a0121
			public const int arrivalTimeText = 2131362081;
			
			// aapt resource value: 0x7f0a0122
			public const int arrived_view = 2131362082;
			
			// aapt resource value: 0x7f0a0123
			public const int availableCreditsText = 2131362083;
			
			// aapt resource value: 0x7f0a0011
			public const int beginning = 2131361809;
			
			// aapt resource value: 0x7f0a0124
			public const int btnIAgree = 2131362084;
			
			// aapt resource value: 0x7f0a0125
			public const int btnLogOut = 2131362085;
			
			// aapt resource value: 0x7f0a0126
			public const int btSendRate = 2131362086;
			
			// aapt resource value: 0x7f0a00f4
			public const int btSignOut = 2131362036;
			
			// aapt resource value: 0x7f0a0109
			public const int btnAgree = 2131362057;
			
			// aapt resource value: 0x7f0a0086
			public const int btnApply = 2131361926;
			
			// aapt resource value: 0x7f0a0105
			public const int btnCall = 2131362053;
			
			// aapt resource value: 0x7f0a009b
			public const int btnCardLabel = 2131361947;
			
			// aapt resource value: 0x7f0a0106
			public const int btnEmail = 2131362054;
			
			// aapt resource value: 0x7f0a009d
			public const int btnEmailUs = 2131361949;
			
			// aapt resource value: 0x7f0a009c
			public const int btnHowItWorks = 2131361948;
			
			// aapt resource value: 0x7f0a009a
			public const int btnMakeDefault = 2131361946;
			
			// aapt resource value: 0x7f0a00bc
			public const int btnOpenGps = 2131361980;
			
			// aapt resource value: 0x7f0a00fd
			public const int btnSendRate = 2131362045;
			
			// aapt resource value: 0x7f0a0127
			public const int button_i_have_arrived = 2131362087;
			
			// aapt resource value: 0x7f0a0128
			public const int button_open_gps = 2131362088;
			
			// aapt resource value: 0x7f0a0129
			public const int button_passenger_is_in = 2131362089;
			
			// aapt resource value: 0x7f0a012a
			public const int button_ride_accepted_call = 2131362090;
			
			// aapt resource value: 0x7f0a012b
			public const int button_ride_accepted_call_big = 2131362091;
			
			// aapt resource value: 0x7f0a012c
			public const int button_ride_accepted_navigate = 2131362092;
			
			// aapt resource value: 0x7f0a012d
			public const int button_ride_is_over = 2131362093;
			
			// aapt resource value: 0x7f0a012e
			public const int call_navigation_view = 2131362094;
			
			// aapt resource value: 0x7f0a012f
			public const int call_view = 2131362095;
			
			// aapt resource value: 0x7f0a00c5
			public const int callAndNavigateView = 2131361989;
			
			// aapt resource value: 0x7f0a00c4
			public const int callPassengerBig = 2131361988;
			
			// aapt resource value: 0x7f0a00c6
			public const int callPassengerButton = 2131361990;
			
			// aapt resource value: 0x7f0a00c3
			public const int callPassengerView = 2131361987;
			
			// aapt resource value: 0x7f0a0042
			public const int cancelButton = 2131361858;
			
			// aapt resource value: 0x7f0a0117
			public const int cancelEditMenuItem = 2131362071;
			
			// aapt resource value: 0x7f0a0130
			public const int cancelRequestRideButton = 2131362096;
			
			// aapt resource value: 0x7f0a0131
			public const int cardCVVEditText = 2131362097;
			
			// aapt resource value: 0x7f0a00de
			public const int cardCvvField = 2131362014;
			
			// aapt resource value: 0x7f0a00e5
			public const int cardDefaultButton = 2131362021;
			
			// aapt resource value: 0x7f0a0132
			public const int cardExpirationEditText = 2131362098;
			
			// aapt resource value: 0x7f0a00db
			public const int cardExpirationField = 2131362011;
			
			// aapt resource value: 0x7f0a0133
			public const int cardHolderNameEditText = 2131362099;
			
			// aapt resource value: 0x7f0a00d5
			public const int cardHolderNameField = 2131362005;
			
			// aapt resource value: 0x7f0a00e2
			public const int cardLabelButton = 2131362018;
			
			// aapt resource value: 0x7f0a0134
			public const int cardListView = 2131362100;
			
			// aapt resource value: 0x7f0a0135
			public const int cardNumberEditText = 2131362101;
			
			// aapt resource value: 0x7f0a00d8
			public const int cardNumberField = 2131362008;
			
			// aapt resource value: 0x7f0a00e7
			public const int cardNumberTextView = 2131362023;
			
			// aapt resource value: 0x7f0a008c
			public const int cardSpinner = 2131361932;
			
			// aapt resource value: 0x7f0a00d1
			public const int cardsList = 2131362001;
			
			// aapt resource value: 0x7f0a0136
			public const int cardsSpinner = 2131362102;
			
			// aapt resource value: 0x7f0a0032
			public const int checkbox = 2131361842;
			
			// aapt resource value: 0x7f0a0083
			public const int citySpinner = 2131361923;
			
			// aapt resource value: 0x7f0a000d
			public const int collapseActionView = 2131361805;
			
			// aapt resource value: 0x7f0a0071
			public const int com_facebook_body_frame = 2131361905;
			
			// aapt resource value: 0x7f0a0073
			public const int com_facebook_button_xout = 2131361907;
			
			// aapt resource value: 0x7f0a0061
			public const int com_facebook_login_activity_progress_bar = 2131361889;
			
			// aapt resource value: 0x7f0a0060
			public const int com_facebook_picker_activity_circle = 2131361888;
			
			// aapt resource value: 0x7f0a0063
			public const int com_facebook_picker_checkbox = 2131361891;
			
			// aapt resource value: 0x7f0a0067
			public const int com_facebook_picker_checkbox_stub = 2131361895;
			
			// aapt resource value: 0x7f0a006b
			public const int com_facebook_picker_divider = 2131361899;
			
			// aapt resource value: 0x7f0a006a
			public const int com_facebook_picker_done_button = 2131361898;
			
			// aapt resource value: 0x7f0a0064
			public const int com_facebook_picker_image = 2131361892;
			
			// aapt resource value: 0x7f0a0068
			public const int com_facebook_picker_list_section_header = 2131361896;
			
			// aapt resource value: 0x7f0a005f
			public const int com_facebook_picker_list_view = 2131361887;
			
			// aapt resource value: 0x7f0a0065
			public const int com_facebook_picker_profile_pic_stub = 2131361893;
			
			// aapt resource value: 0x7f0a0062
			public const int com_facebook_picker_row_activity_circle = 2131361890;
			
			// aapt resource value: 0x7f0a0070
			public const int com_facebook_picker_search_text = 2131361904;
			
			// aapt resource value: 0x7f0a0066
			public const int com_facebook_picker_title = 2131361894;
			
			// aapt resource value: 0x7f0a006d
			public const int com_facebook_picker_title_bar = 2131361901;
			
			// aapt resource value: 0x7f0a006c
			public const int com_facebook_picker_title_bar_stub = 2131361900;
			
			// aapt resource value: 0x7f0a0069
			public const int com_facebook_picker_top_bar = 2131361897;
			
			// aapt resource value: 0x7f0a006f
			public const int com_facebook_search_bar_view = 2131361903;
			
			// aapt resource value: 0x7f0a0075
			public const int com_facebook_tooltip_bubble_view_bottom_pointer = 2131361909;
			
			// aapt resource value: 0x7f0a0074
			public const int com_facebook_tooltip_bubble_view_text_body = 2131361908;
			
			// aapt resource value: 0x7f0a0072
			public const int com_facebook_tooltip_bubble_view_top_pointer = 2131361906;
			
			// aapt resource value: 0x7f0a0078
			public const int com_facebook_usersettingsfragment_login_button = 2131361912;
			
			// aapt resource value: 0x7f0a0076
			public const int com_facebook_usersettingsfragment_logo_image = 2131361910;
			
			// aapt resource value: 0x7f0a0077
			public const int com_facebook_usersettingsfragment_profile_name = 2131361911;
			
			// aapt resource value: 0x7f0a0118
			public const int confirmMenuItem = 2131362072;
			
			// aapt resource value: 0x7f0a004d
			public const int content_frame = 2131361869;
			
			// aapt resource value: 0x7f0a0137
			public const int creditCodeText = 2131362103;
			
			// aapt resource value: 0x7f0a0138
			public const int creditValueText = 2131362104;
			
			// aapt resource value: 0x7f0a0139
			public const int decreaseDonationButton = 2131362105;
			
			// aapt resource value: 0x7f0a002d
			public const int default_activity_button = 2131361837;
			
			// aapt resource value: 0x7f0a00ea
			public const int deleteButton = 2131362026;
			
			// aapt resource value: 0x7f0a007d
			public const int descriptionText = 2131361917;
			
			// aapt resource value: 0x7f0a000e
			public const int dialog = 2131361806;
			
			// aapt resource value: 0x7f0a013a
			public const int dialogText = 2131362106;
			
			// aapt resource value: 0x7f0a0008
			public const int disableHome = 2131361800;
			
			// aapt resource value: 0x7f0a0091
			public const int donationValueTextView = 2131361937;
			
			// aapt resource value: 0x7f0a0114
			public const int doneCreatingCard = 2131362068;
			
			// aapt resource value: 0x7f0a0115
			public const int doneMenuItem = 2131362069;
			
			// aapt resource value: 0x7f0a004c
			public const int drawer_layout = 2131361868;
			
			// aapt resource value: 0x7f0a013b
			public const int driver_call_button = 2131362107;
			
			// aapt resource value: 0x7f0a013c
			public const int driver_cancelRideButton = 2131362108;
			
			// aapt resource value: 0x7f0a013d
			public const int driver_carphoto = 2131362109;
			
			// aapt resource value: 0x7f0a013e
			public const int driver_eta_text = 2131362110;
			
			// aapt resource value: 0x7f0a013f
			public const int driver_information_layout = 2131362111;
			
			// aapt resource value: 0x7f0a0140
			public const int driver_map_view = 2131362112;
			
			// aapt resource value: 0x7f0a0141
			public const int driver_name = 2131362113;
			
			// aapt resource value: 0x7f0a0142
			public const int driver_profile_image = 2131362114;
			
			// aapt resource value: 0x7f0a0143
			public const int driver_rating = 2131362115;
			
			// aapt resource value: 0x7f0a0144
			public const int driver_status_label = 2131362116;
			
			// aapt resource value: 0x7f0a00c2
			public const int driverETATextView = 2131361986;
			
			// aapt resource value: 0x7f0a0145
			public const int driverHomeMapView = 2131362117;
			
			// aapt resource value: 0x7f0a0146
			public const int DriverMode = 2131362118;
			
			// aapt resource value: 0x7f0a007c
			public const int driverModeOn = 2131361916;
			
			// aapt resource value: 0x7f0a0147
			public const int driverName = 2131362119;
			
			// aapt resource value: 0x7f0a008a
			public const int driverNameTextView = 2131361930;
			
			// aapt resource value: 0x7f0a0088
			public const int driverPhoto = 2131361928;
			
			// aapt resource value: 0x7f0a000f
			public const int dropdown = 2131361807;
			
			// aapt resource value: 0x7f0a0081
			public const int edAbout = 2131361921;
			
			// aapt resource value: 0x7f0a0148
			public const int edCity = 2131362120;
			
			// aapt resource value: 0x7f0a0149
			public const int edHowDidUHear = 2131362121;
			
			// aapt resource value: 0x7f0a014a
			public const int edModeCar = 2131362122;
			
			// aapt resource value: 0x7f0a007f
			public const int edModelCar = 2131361919;
			
			// aapt resource value: 0x7f0a0116
			public const int editMenuItem = 2131362070;
			
			// aapt resource value: 0x7f0a0035
			public const int edit_query = 2131361845;
			
			// aapt resource value: 0x7f0a0049
			public const int email = 2131361865;
			
			// aapt resource value: 0x7f0a0103
			public const int emailShareButton = 2131362051;
			
			// aapt resource value: 0x7f0a0013
			public const int end = 2131361811;
			
			// aapt resource value: 0x7f0a014b
			public const int end_ride_view = 2131362123;
			
			// aapt resource value: 0x7f0a014c
			public const int etaStatusLabel = 2131362124;
			
			// aapt resource value: 0x7f0a00f6
			public const int etCreditCode = 2131362038;
			
			// aapt resource value: 0x7f0a0054
			public const int etEmail = 2131361876;
			
			// aapt resource value: 0x7f0a005e
			public const int etEnteredText = 2131361886;
			
			// aapt resource value: 0x7f0a0052
			public const int etFirstName = 2131361874;
			
			// aapt resource value: 0x7f0a0053
			public const int etLastName = 2131361875;
			
			// aapt resource value: 0x7f0a0055
			public const int etPhone = 2131361877;
			
			// aapt resource value: 0x7f0a014d
			public const int etProfileEmail = 2131362125;
			
			// aapt resource value: 0x7f0a014e
			public const int etProfilePhone = 2131362126;
			
			// aapt resource value: 0x7f0a002b
			public const int expand_activities_button = 2131361835;
			
			// aapt resource value: 0x7f0a0031
			public const int expanded_menu = 2131361841;
			
			// aapt resource value: 0x7f0a0100
			public const int facebookShareButton = 2131362048;
			
			// aapt resource value: 0x7f0a0045
			public const int firstName = 2131361861;
			
			// aapt resource value: 0x7f0a014f
			public const int fragment_passenger_info = 2131362127;
			
			// aapt resource value: 0x7f0a0150
			public const int gps_view = 2131362128;
			
			// aapt resource value: 0x7f0a0151
			public const int HelpEmailUs = 2131362129;
			
			// aapt resource value: 0x7f0a0152
			public const int HelpHowItWorks = 2131362130;
			
			// aapt resource value: 0x7f0a0179
			public const int HelpSendLogs = 2131362169;
			
			// aapt resource value: 0x7f0a0014
			public const int home = 2131361812;
			
			// aapt resource value: 0x7f0a0005
			public const int homeAsUp = 2131361797;
			
			// aapt resource value: 0x7f0a0153
			public const int HomeProfPicture = 2131362131;
			
			// aapt resource value: 0x7f0a0085
			public const int howDidYouHearSpinner = 2131361925;
			
			// aapt resource value: 0x7f0a001c
			public const int hybrid = 2131361820;
			
			// aapt resource value: 0x7f0a00cd
			public const int iHaveArrivedButton = 2131361997;
			
			// aapt resource value: 0x7f0a00cc
			public const int iHaveArrivedView = 2131361996;
			
			// aapt resource value: 0x7f0a002f
			public const int icon = 2131361839;
			
			// aapt resource value: 0x7f0a000a
			public const int ifRoom = 2131361802;
			
			// aapt resource value: 0x7f0a002c
			public const int image = 2131361836;
			
			// aapt resource value: 0x7f0a005a
			public const int imageView1 = 2131361882;
			
			// aapt resource value: 0x7f0a00e0
			public const int imageView2 = 2131362016;
			
			// aapt resource value: 0x7f0a0097
			public const int imgCard = 2131361943;
			
			// aapt resource value: 0x7f0a0154
			public const int increaseDonationButton = 2131362132;
			
			// aapt resource value: 0x7f0a00dd
			public const int ivCVV = 2131362013;
			
			// aapt resource value: 0x7f0a00da
			public const int ivCardDate = 2131362010;
			
			// aapt resource value: 0x7f0a00d4
			public const int ivCardName = 2131362004;
			
			// aapt resource value: 0x7f0a00d7
			public const int ivCardNumber = 2131362007;
			
			// aapt resource value: 0x7f0a00eb
			public const int ivProfileImage = 2131362027;
			
			// aapt resource value: 0x7f0a00e3
			public const int ivSeparator2 = 2131362019;
			
			// aapt resource value: 0x7f0a00e6
			public const int ivSeparator3 = 2131362022;
			
			// aapt resource value: 0x7f0a00d0
			public const int label = 2131362000;
			
			// aapt resource value: 0x7f0a0048
			public const int labelEmail = 2131361864;
			
			// aapt resource value: 0x7f0a0044
			public const int labelFirstName = 2131361860;
			
			// aapt resource value: 0x7f0a0046
			public const int labelLastName = 2131361862;
			
			// aapt resource value: 0x7f0a004a
			public const int labelPhone = 2131361866;
			
			// aapt resource value: 0x7f0a001e
			public const int large = 2131361822;
			
			// aapt resource value: 0x7f0a0047
			public const int lastName = 2131361863;
			
			// aapt resource value: 0x7f0a0098
			public const int lblCardNumber = 2131361944;
			
			// aapt resource value: 0x7f0a0082
			public const int lblCity = 2131361922;
			
			// aapt resource value: 0x7f0a0084
			public const int lblHowDidYouHear = 2131361924;
			
			// aapt resource value: 0x7f0a0104
			public const int lblInfo = 2131362052;
			
			// aapt resource value: 0x7f0a0099
			public const int lblMakeDefault = 2131361945;
			
			// aapt resource value: 0x7f0a00c1
			public const int lblPassengerAddress = 2131361985;
			
			// aapt resource value: 0x7f0a00ce
			public const int lblPayment = 2131361998;
			
			// aapt resource value: 0x7f0a0080
			public const int lblTellAbout = 2131361920;
			
			// aapt resource value: 0x7f0a0107
			public const int lblTerms = 2131362055;
			
			// aapt resource value: 0x7f0a00fa
			public const int lblTitlePassenger = 2131362042;
			
			// aapt resource value: 0x7f0a00bf
			public const int lblpassengerName = 2131361983;
			
			// aapt resource value: 0x7f0a00fb
			public const int lblratePassenger = 2131362043;
			
			// aapt resource value: 0x7f0a00fe
			public const int lbltxtReferal = 2131362046;
			
			// aapt resource value: 0x7f0a004e
			public const int left_drawer = 2131361870;
			
			// aapt resource value: 0x7f0a00e4
			public const int linearLayout01 = 2131362020;
			
			// aapt resource value: 0x7f0a0059
			public const int linearLayout1 = 2131361881;
			
			// aapt resource value: 0x7f0a00e8
			public const int linearLayout2 = 2131362024;
			
			// aapt resource value: 0x7f0a007a
			public const int linearText = 2131361914;
			
			// aapt resource value: 0x7f0a0001
			public const int listMode = 2131361793;
			
			// aapt resource value: 0x7f0a0043
			public const int listView = 2131361859;
			
			// aapt resource value: 0x7f0a002e
			public const int list_item = 2131361838;
			
			// aapt resource value: 0x7f0a00dc
			public const int llCVV = 2131362012;
			
			// aapt resource value: 0x7f0a00d3
			public const int llCardName = 2131362003;
			
			// aapt resource value: 0x7f0a00d6
			public const int llCardNumber = 2131362006;
			
			// aapt resource value: 0x7f0a00d9
			public const int llDate = 2131362009;
			
			// aapt resource value: 0x7f0a00ef
			public const int llEmail = 2131362031;
			
			// aapt resource value: 0x7f0a00f2
			public const int llPhone = 2131362034;
			
			// aapt resource value: 0x7f0a00df
			public const int llPowered = 2131362015;
			
			// aapt resource value: 0x7f0a010d
			public const int loadingImage = 2131362061;
			
			// aapt resource value: 0x7f0a010b
			public const int loadingProgressBar = 2131362059;
			
			// aapt resource value: 0x7f0a010e
			public const int loadingProgressWheel = 2131362062;
			
			// aapt resource value: 0x7f0a0155
			public const int location_pin_image = 2131362133;
			
			// aapt resource value: 0x7f0a0050
			public const int login_button = 2131361872;
			
			// aapt resource value: 0x7f0a0156
			public const int loginButton = 2131362134;
			
			// aapt resource value: 0x7f0a0157
			public const int loginPages = 2131362135;
			
			// aapt resource value: 0x7f0a0158
			public const int makeDefaultSwitch = 2131362136;
			
			// aapt resource value: 0x7f0a00ba
			public const int map = 2131361978;
			
			// aapt resource value: 0x7f0a00a7
			public const int map_driver_accept_ride_button = 2131361959;
			
			// aapt resource value: 0x7f0a00a6
			public const int map_driver_accept_ride_layout = 2131361958;
			
			// aapt resource value: 0x7f0a009f
			public const int map_driver_google_maps = 2131361951;
			
			// aapt resource value: 0x7f0a00a4
			public const int map_driver_passenger_address_text = 2131361956;
			
			// aapt resource value: 0x7f0a00a5
			public const int map_driver_passenger_arrival_time_text = 2131361957;
			
			// aapt resource value: 0x7f0a00a0
			public const int map_driver_passenger_info_layout = 2131361952;
			
			// aapt resource value: 0x7f0a00a2
			public const int map_driver_passenger_name_text = 2131361954;
			
			// aapt resource value: 0x7f0a00a1
			public const int map_driver_passenger_profile_image = 2131361953;
			
			// aapt resource value: 0x7f0a00a3
			public const int map_driver_passenger_ratingbar = 2131361955;
			
			// aapt resource value: 0x7f0a00ab
			public const int map_passenger_address_text = 2131361963;
			
			// aapt resource value: 0x7f0a00b7
			public const int map_passenger_cancel_request_ride_button = 2131361975;
			
			// aapt resource value: 0x7f0a00b4
			public const int map_passenger_driver_call = 2131361972;
			
			// aapt resource value: 0x7f0a00b3
			public const int map_passenger_driver_cancel_ride = 2131361971;
			
			// aapt resource value: 0x7f0a00b2
			public const int map_passenger_driver_car_image = 2131361970;
			
			// aapt resource value: 0x7f0a00ad
			public const int map_passenger_driver_information_relativelayout = 2131361965;
			
			// aapt resource value: 0x7f0a00af
			public const int map_passenger_driver_name_text = 2131361967;
			
			// aapt resource value: 0x7f0a00ae
			public const int map_passenger_driver_profile_image = 2131361966;
			
			// aapt resource value: 0x7f0a00b1
			public const int map_passenger_driver_rating = 2131361969;
			
			// aapt resource value: 0x7f0a00b0
			public const int map_passenger_driver_status_text = 2131361968;
			
			// aapt resource value: 0x7f0a00aa
			public const int map_passenger_eta_text = 2131361962;
			
			// aapt resource value: 0x7f0a00a8
			public const int map_passenger_map_view = 2131361960;
			
			// aapt resource value: 0x7f0a00b9
			public const int map_passenger_my_location_image = 2131361977;
			
			// aapt resource value: 0x7f0a00b8
			public const int map_passenger_pin_image = 2131361976;
			
			// aapt resource value: 0x7f0a00ac
			public const int map_passenger_request_ride_button = 2131361964;
			
			// aapt resource value: 0x7f0a00a9
			public const int map_passenger_request_ride_linearlayout = 2131361961;
			
			// aapt resource value: 0x7f0a00b5
			public const int map_passenger_wait_driver_linearlayout = 2131361973;
			
			// aapt resource value: 0x7f0a00b6
			public const int map_passenger_wait_driver_text = 2131361974;
			
			// aapt resource value: 0x7f0a0112
			public const int media_route_control_frame = 2131362066;
			
			// aapt resource value: 0x7f0a0113
			public const int media_route_disconnect_button = 2131362067;
			
			// aapt resource value: 0x7f0a010f
			public const int media_route_list = 2131362063;
			
			// aapt resource value: 0x7f0a0110
			public const int media_route_volume_layout = 2131362064;
			
			// aapt resource value: 0x7f0a0111
			public const int media_route_volume_slider = 2131362065;
			
			// aapt resource value: 0x7f0a0119
			public const int menu_refresh = 2131362073;
			
			// aapt resource value: 0x7f0a0159
			public const int menuItemCancelEdit = 2131362137;
			
			// aapt resource value: 0x7f0a015a
			public const int menuItemConfirmEdit = 2131362138;
			
			// aapt resource value: 0x7f0a015b
			public const int menuItemEditProfile = 2131362139;
			
			// aapt resource value: 0x7f0a0012
			public const int middle = 2131361810;
			
			// aapt resource value: 0x7f0a007e
			public const int modelCarLabel = 2131361918;
			
			// aapt resource value: 0x7f0a015c
			public const int my_location_imageView = 2131362140;
			
			// aapt resource value: 0x7f0a015d
			public const int NameTextView = 2131362141;
			
			// aapt resource value: 0x7f0a00c7
			public const int navigateButton = 2131361991;
			
			// aapt resource value: 0x7f0a0009
			public const int never = 2131361801;
			
			// aapt resource value: 0x7f0a015e
			public const int NoButton = 2131362142;
			
			// aapt resource value: 0x7f0a0010
			public const int none = 2131361808;
			
			// aapt resource value: 0x7f0a0000
			public const int normal = 2131361792;
			
			// aapt resource value: 0x7f0a00bb
			public const int openGpsView = 2131361979;
			
			// aapt resource value: 0x7f0a015f
			public const int option_claim_driver = 2131362143;
			
			// aapt resource value: 0x7f0a004f
			public const int pager = 2131361871;
			
			// aapt resource value: 0x7f0a0160
			public const int passenger_name = 2131362144;
			
			// aapt resource value: 0x7f0a0161
			public const int passenger_origin = 2131362145;
			
			// aapt resource value: 0x7f0a0162
			public const int passenger_profile_picture = 2131362146;
			
			// aapt resource value: 0x7f0a0163
			public const int passenger_rating = 2131362147;
			
			// aapt resource value: 0x7f0a0164
			public const int passengerAddressText = 2131362148;
			
			// aapt resource value: 0x7f0a0165
			public const int passengerInfoLayout = 2131362149;
			
			// aapt resource value: 0x7f0a00bd
			public const int passengerInformationView = 2131361981;
			
			// aapt resource value: 0x7f0a00cb
			public const int passengerIsInButton = 2131361995;
			
			// aapt resource value: 0x7f0a00ca
			public const int passengerIsInView = 2131361994;
			
			// aapt resource value: 0x7f0a0166
			public const int passengerNameView = 2131362150;
			
			// aapt resource value: 0x7f0a00be
			public const int passengerPictureView = 2131361982;
			
			// aapt resource value: 0x7f0a0167
			public const int passengerProfPicView = 2131362151;
			
			// aapt resource value: 0x7f0a0168
			public const int passengerRatingBar = 2131362152;
			
			// aapt resource value: 0x7f0a0169
			public const int passengerRatingView = 2131362153;
			
			// aapt resource value: 0x7f0a004b
			public const int phone = 2131361867;
			
			// aapt resource value: 0x7f0a006e
			public const int picker_subtitle = 2131361902;
			
			// aapt resource value: 0x7f0a010a
			public const int profileImage = 2131362058;
			
			// aapt resource value: 0x7f0a0058
			public const int profile_description = 2131361880;
			
			// aapt resource value: 0x7f0a0056
			public const int profile_image = 2131361878;
			
			// aapt resource value: 0x7f0a0057
			public const int profile_name = 2131361879;
			
			// aapt resource value: 0x7f0a0051
			public const int profile_picture_view = 2131361873;
			
			// aapt resource value: 0x7f0a016a
			public const int profileImageFacebook = 2131362154;
			
			// aapt resource value: 0x7f0a0018
			public const int progress_circular = 2131361816;
			
			// aapt resource value: 0x7f0a0019
			public const int progress_horizontal = 2131361817;
			
			// aapt resource value: 0x7f0a0034
			public const int radio = 2131361844;
			
			// aapt resource value: 0x7f0a0094
			public const int ratingBar = 2131361940;
			
			// aapt resource value: 0x7f0a00fc
			public const int ratingBarContainer = 2131362044;
			
			// aapt resource value: 0x7f0a00c0
			public const int ratingPassenger = 2131361984;
			
			// aapt resource value: 0x7f0a016b
			public const int ratings_bar = 2131362155;
			
			// aapt resource value: 0x7f0a0087
			public const int relativeLayout1 = 2131361927;
			
			// aapt resource value: 0x7f0a008f
			public const int relativeLayoutPaymentControls = 2131361935;
			
			// aapt resource value: 0x7f0a016c
			public const int removeCardButton = 2131362156;
			
			// aapt resource value: 0x7f0a016d
			public const int request_ride_layout = 2131362157;
			
			// aapt resource value: 0x7f0a016e
			public const int requestRideButton = 2131362158;
			
			// aapt resource value: 0x7f0a00c9
			public const int rideIsOverButton = 2131361993;
			
			// aapt resource value: 0x7f0a00c8
			public const int rideIsOverView = 2131361992;
			
			// aapt resource value: 0x7f0a001a
			public const int satellite = 2131361818;
			
			// aapt resource value: 0x7f0a016f
			public const int SaveCard = 2131362159;
			
			// aapt resource value: 0x7f0a00d2
			public const int scrollView1 = 2131362002;
			
			// aapt resource value: 0x7f0a0041
			public const int searchView = 2131361857;
			
			// aapt resource value: 0x7f0a0037
			public const int search_badge = 2131361847;
			
			// aapt resource value: 0x7f0a0036
			public const int search_bar = 2131361846;
			
			// aapt resource value: 0x7f0a0038
			public const int search_button = 2131361848;
			
			// aapt resource value: 0x7f0a003d
			public const int search_close_btn = 2131361853;
			
			// aapt resource value: 0x7f0a0039
			public const int search_edit_frame = 2131361849;
			
			// aapt resource value: 0x7f0a003f
			public const int search_go_btn = 2131361855;
			
			// aapt resource value: 0x7f0a003a
			public const int search_mag_icon = 2131361850;
			
			// aapt resource value: 0x7f0a003b
			public const int search_plate = 2131361851;
			
			// aapt resource value: 0x7f0a003c
			public const int search_src_text = 2131361852;
			
			// aapt resource value: 0x7f0a0040
			public const int search_voice_btn = 2131361856;
			
			// aapt resource value: 0x7f0a008d
			public const int separatorSpiner = 2131361933;
			
			// aapt resource value: 0x7f0a0093
			public const int separatorSpinerBottom = 2131361939;
			
			// aapt resource value: 0x7f0a008b
			public const int separatorTop = 2131361931;
			
			// aapt resource value: 0x7f0a00ff
			public const int shareMsg = 2131362047;
			
			// aapt resource value: 0x7f0a0033
			public const int shortcut = 2131361843;
			
			// aapt resource value: 0x7f0a0007
			public const int showCustom = 2131361799;
			
			// aapt resource value: 0x7f0a0004
			public const int showHome = 2131361796;
			
			// aapt resource value: 0x7f0a0006
			public const int showTitle = 2131361798;
			
			// aapt resource value: 0x7f0a0170
			public const int signUpButton = 2131362160;
			
			// aapt resource value: 0x7f0a001d
			public const int small = 2131361821;
			
			// aapt resource value: 0x7f0a0102
			public const int smsShareButton = 2131362050;
			
			// aapt resource value: 0x7f0a0023
			public const int split_action_bar = 2131361827;
			
			// aapt resource value: 0x7f0a0171
			public const int start_ride_view = 2131362161;
			
			// aapt resource value: 0x7f0a003e
			public const int submit_area = 2131361854;
			
			// aapt resource value: 0x7f0a0090
			public const int subtractButton = 2131361936;
			
			// aapt resource value: 0x7f0a008e
			public const int suggestedDonationTextView = 2131361934;
			
			// aapt resource value: 0x7f0a00e9
			public const int switch1 = 2131362025;
			
			// aapt resource value: 0x7f0a0002
			public const int tabMode = 2131361794;
			
			// aapt resource value: 0x7f0a0108
			public const int terms = 2131362056;
			
			// aapt resource value: 0x7f0a0172
			public const int TermsWeb = 2131362162;
			
			// aapt resource value: 0x7f0a005d
			public const int termsWebview = 2131361885;
			
			// aapt resource value: 0x7f0a001b
			public const int terrain = 2131361819;
			
			// aapt resource value: 0x7f0a005c
			public const int textAreaScroller = 2131361884;
			
			// aapt resource value: 0x7f0a007b
			public const int textItem = 2131361915;
			
			// aapt resource value: 0x7f0a0089
			public const int textView1 = 2131361929;
			
			// aapt resource value: 0x7f0a00e1
			public const int textView2 = 2131362017;
			
			// aapt resource value: 0x7f0a0095
			public const int textView4 = 2131361941;
			
			// aapt resource value: 0x7f0a0096
			public const int textView5 = 2131361942;
			
			// aapt resource value: 0x7f0a010c
			public const int textViewStatus = 2131362060;
			
			// aapt resource value: 0x7f0a0030
			public const int title = 2131361840;
			
			// aapt resource value: 0x7f0a0025
			public const int top_action_bar = 2131361829;
			
			// aapt resource value: 0x7f0a00f9
			public const int tvAutoCredits = 2131362041;
			
			// aapt resource value: 0x7f0a00f7
			public const int tvAvailableCredits = 2131362039;
			
			// aapt resource value: 0x7f0a00f5
			public const int tvCreditCode = 2131362037;
			
			// aapt resource value: 0x7f0a00f8
			public const int tvCreditValue = 2131362040;
			
			// aapt resource value: 0x7f0a00f0
			public const int tvEmail = 2131362032;
			
			// aapt resource value: 0x7f0a00ee
			public const int tvLabelEmail = 2131362030;
			
			// aapt resource value: 0x7f0a00f1
			public const int tvLabelPhone = 2131362033;
			
			// aapt resource value: 0x7f0a00f3
			public const int tvPhone = 2131362035;
			
			// aapt resource value: 0x7f0a00ec
			public const int tvProfileDescription = 2131362028;
			
			// aapt resource value: 0x7f0a0173
			public const int tvProfileEmail = 2131362163;
			
			// aapt resource value: 0x7f0a0174
			public const int tvProfileFullName = 2131362164;
			
			// aapt resource value: 0x7f0a00ed
			public const int tvProfileName = 2131362029;
			
			// aapt resource value: 0x7f0a0175
			public const int tvProfilePhone = 2131362165;
			
			// aapt resource value: 0x7f0a0176
			public const int tvTermsConditions = 2131362166;
			
			// aapt resource value: 0x7f0a0101
			public const int twitterShareButton = 2131362049;
			
			// aapt resource value: 0x7f0a009e
			public const int txtCurrentVersion = 2131361950;
			
			// aapt resource value: 0x7f0a0026
			public const int up = 2131361830;
			
			// aapt resource value: 0x7f0a0003
			public const int useLogo = 2131361795;
			
			// aapt resource value: 0x7f0a0177
			public const int versionText = 2131362167;
			
			// aapt resource value: 0x7f0a0178
			public const int wait_driver_layout = 2131362168;
			
			// aapt resource value: 0x7f0a0079
			public const int widget28 = 2131361913;
			
			// aapt resource value: 0x7f0a000c
			public const int withText = 2131361804;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		/// <summary>
		///  Wrapper class for the resources inside of the resources directory  XA/Xamarin 
		/// </summary>
		public partial class Integer {
			
			// aapt resource value: 0x7f0e0000
			public const int abc_max_action_buttons = 2131623936;
			
			// aapt resource value: 0x7f0e0002
			public const int edittext_number_lines = 2131623938;
			
			// aapt resource value: 0x7f0e0001
			public const int google_play_services_version = 2131623937;
			
			// aapt resource value: 0x7f0e0003
			public const int item_columns = 2131623939;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		/// <summary>
		///  Wrapper class for the resources inside of the resources directory  XA/Xamarin 
		/// </summary>
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int abc_action_bar_decor = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int abc_action_bar_decor_include = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int abc_action_bar_decor_overlay = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int abc_action_bar_home = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int abc_action_bar_tab = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int abc_action_bar_tabbar = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int abc_action_bar_title_item = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int abc_action_bar_view_list_nav_layout = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int abc_action_menu_item_layout = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int abc_action_menu_layout = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int abc_action_mode_bar = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int abc_action_mode_close_item = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int abc_activity_chooser_view = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int abc_activity_chooser_view_include = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int abc_activity_chooser_view_list_item = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int abc_expanded_menu_layout = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int abc_list_menu_item_checkbox = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int abc_list_menu_item_icon = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int abc_list_menu_item_layout = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int abc_list_menu_item_radio = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int abc_popup_menu_item_layout = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int abc_search_dropdown_item_icons_2line = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int abc_search_view = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int activity_address_resolution = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int activity_create_passenger = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int activity_drawer = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int activity_home_passenger = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int activity_howitworks = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int activity_login = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int activity_login_page_00 = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int activity_login_page_01 = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int activity_login_page_02 = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int activity_login_page_03 = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int activity_login_page_04 = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int activity_new_user = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int activity_profile = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int activity_splash = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int activity_terms_of_service = 2130903077;
			
			// aapt resource value: 0x7f030054
			public const int ActivityDriverHome = 2130903124;
			
			// aapt resource value: 0x7f030055
			public const int AddressResolutionLayout = 2130903125;
			
			// aapt resource value: 0x7f030026
			public const int alert_dialog_text_entry = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int basic_spinner_item = 2130903079;
			
			// aapt resource value: 0x7f030056
			public const int BecomeADriver = 2130903126;
			
			// aapt resource value: 0x7f030028
			public const int Beta = 2130903080;
			
			// aapt resource value: 0x7f030057
			public const int cardPromptDialog = 2130903127;
			
			// aapt resource value: 0x7f030029
			public const int com_facebook_friendpickerfragment = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int com_facebook_login_activity_layout = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int com_facebook_picker_activity_circle_row = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int com_facebook_picker_checkbox = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int com_facebook_picker_image = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int com_facebook_picker_list_row = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int com_facebook_picker_list_section_header = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int com_facebook_picker_search_box = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int com_facebook_picker_title_bar = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int com_facebook_picker_title_bar_stub = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int com_facebook_placepickerfragment = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int com_facebook_placepickerfragment_list_row = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int com_facebook_search_bar_layout = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int com_facebook_tooltip_bubble = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int com_facebook_usersettingsfragment = 2130903095;
			
			// aapt resource value: 0x7f030058
			public const int CreditCardSpinnerItem = 2130903128;
			
			// aapt resource value: 0x7f030038
			public const int customList = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int customListItem = 2130903097;
			
			// aapt resource value: 0x7f030059
			public const int DonateAndRate = 2130903129;
			
			// aapt resource value: 0x7f03005a
			public const int DrawerRow = 2130903130;
			
			// aapt resource value: 0x7f03003a
			public const int fragment_become_a_driver = 2130903098;
			
			// aapt resource value: 0x7f03003b
			public const int fragment_cardlabel = 2130903099;
			
			// aapt resource value: 0x7f03003c
			public const int fragment_donate_and_rate = 2130903100;
			
			// aapt resource value: 0x7f03003d
			public const int fragment_editcard = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int fragment_help = 2130903102;
			
			// aapt resource value: 0x7f03003f
			public const int fragment_map_driver = 2130903103;
			
			// aapt resource value: 0x7f030040
			public const int fragment_map_passenger = 2130903104;
			
			// aapt resource value: 0x7f030041
			public const int fragment_map_ride_accepted = 2130903105;
			
			// aapt resource value: 0x7f03005b
			public const int fragment_passenger_map = 2130903131;
			
			// aapt resource value: 0x7f030042
			public const int fragment_payment_list = 2130903106;
			
			// aapt resource value: 0x7f030043
			public const int fragment_payment_new = 2130903107;
			
			// aapt resource value: 0x7f030044
			public const int fragment_payment_show = 2130903108;
			
			// aapt resource value: 0x7f030045
			public const int fragment_profile = 2130903109;
			
			// aapt resource value: 0x7f030046
			public const int fragment_promotions = 2130903110;
			
			// aapt resource value: 0x7f030047
			public const int fragment_rate_passenger = 2130903111;
			
			// aapt resource value: 0x7f030048
			public const int fragment_share = 2130903112;
			
			// aapt resource value: 0x7f030049
			public const int fragment_support = 2130903113;
			
			// aapt resource value: 0x7f03004a
			public const int fragment_terms_conditions = 2130903114;
			
			// aapt resource value: 0x7f03005c
			public const int FragmentRatePassenger = 2130903132;
			
			// aapt resource value: 0x7f03004b
			public const int header = 2130903115;
			
			// aapt resource value: 0x7f03005d
			public const int HelpCenterLayout = 2130903133;
			
			// aapt resource value: 0x7f03005e
			public const int ListCards = 2130903134;
			
			// aapt resource value: 0x7f03004c
			public const int listitem_menu = 2130903116;
			
			// aapt resource value: 0x7f03004d
			public const int loading = 2130903117;
			
			// aapt resource value: 0x7f03004e
			public const int loadingimage = 2130903118;
			
			// aapt resource value: 0x7f03004f
			public const int loadingprogress = 2130903119;
			
			// aapt resource value: 0x7f03005f
			public const int LoginDownloadApp = 2130903135;
			
			// aapt resource value: 0x7f030060
			public const int LoginPage00 = 2130903136;
			
			// aapt resource value: 0x7f030061
			public const int LoginPage01 = 2130903137;
			
			// aapt resource value: 0x7f030062
			public const int LoginPage02 = 2130903138;
			
			// aapt resource value: 0x7f030063
			public const int LoginPageFacebook = 2130903139;
			
			// aapt resource value: 0x7f030064
			public const int LoginTermsConditions = 2130903140;
			
			// aapt resource value: 0x7f030065
			public const int MenuHelp = 2130903141;
			
			// aapt resource value: 0x7f030050
			public const int mr_media_route_chooser_dialog = 2130903120;
			
			// aapt resource value: 0x7f030051
			public const int mr_media_route_controller_dialog = 2130903121;
			
			// aapt resource value: 0x7f030052
			public const int mr_media_route_list_item = 2130903122;
			
			// aapt resource value: 0x7f030066
			public const int NewCardLayout = 2130903142;
			
			// aapt resource value: 0x7f030067
			public const int profile_fragment = 2130903143;
			
			// aapt resource value: 0x7f030068
			public const int promotions_fragment = 2130903144;
			
			// aapt resource value: 0x7f030069
			public const int ride_accepted_map_view = 2130903145;
			
			// aapt resource value: 0x7f03006a
			public const int ShareFragment = 2130903146;
			
			// aapt resource value: 0x7f03006b
			public const int ShowCardLayout = 2130903147;
			
			// aapt resource value: 0x7f030053
			public const int support_simple_spinner_dropdown_item = 2130903123;
			
			// aapt resource value: 0x7f03006c
			public const int TermsActivity = 2130903148;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		/// <summary>
		///  Wrapper class for the resources inside of the resources directory  XA/Xamarin 
		/// </summary>
		public partial class Menu {
			
			// aapt resource value: 0x7f100005
			public const int AddCardMenu = 2131755013;
			
			// aapt resource value: 0x7f100000
			public const int menu_enter_driver_mode = 2131755008;
			
			// aapt resource value: 0x7f100001
			public const int menu_fragment_new_card = 2131755009;
			
			// aapt resource value: 0x7f100006
			public const int menu_main = 2131755014;
			
			// aapt resource value: 0x7f100002
			public const int menu_new_user_activity = 2131755010;
			
			// aapt resource value: 0x7f100003
			public const int menu_profile_edit = 2131755011;
			
			// aapt resource value: 0x7f100007
			public const int profile_edit_menu = 2131755015;
			
			// aapt resource value: 0x7f100004
			public const int refresh = 2131755012;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		/// <summary>
		///  Wrapper class for the resources inside of the resources directory  XA/Xamarin 
		/// </summary>
		public partial class Raw {
			
			// aapt resource value: 0x7f070000
			public const int beep1 = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int Notification2 = 2131165185;
			
			static Raw() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {
			}
		}
		
		/// <summary>
		///  Wrapper class for the resources inside of the resources directory  XA/Xamarin 
		/// </summary>
		public partial class String {
			
			// aapt resource value: 0x7f080049
			public const int ApplicationName = 2131230793;
			
			// aapt resource value: 0x7f08005c
			public const int currentAppVersion = 2131230812;
			
			// aapt resource value: 0x7f080048
			public const int Hello = 2131230792;
			
			// aapt resource value: 0x7f080007
			public const int abc_action_bar_home_description = 2131230727;
			
			// aapt resource value: 0x7f080008
			public const int abc_action_bar_up_description = 2131230728;
			
			// aapt resource value: 0x7f080009
			public const int abc_action_menu_overflow_description = 2131230729;
			
			// aapt resource value: 0x7f080006
			public const int abc_action_mode_done = 2131230726;
			
			// aapt resource value: 0x7f080010
			public const int abc_activity_chooser_view_see_all = 2131230736;
			
			// aapt resource value: 0x7f08000f
			public const int abc_activitychooserview_choose_application = 2131230735;
			
			// aapt resource value: 0x7f08000c
			public const int abc_searchview_description_clear = 2131230732;
			
			// aapt resource value: 0x7f08000b
			public const int abc_searchview_description_query = 2131230731;
			
			// aapt resource value: 0x7f08000a
			public const int abc_searchview_description_search = 2131230730;
			
			// aapt resource value: 0x7f08000d
			public const int abc_searchview_description_submit = 2131230733;
			
			// aapt resource value: 0x7f08000e
			public const int abc_searchview_description_voice = 2131230734;
			
			// aapt resource value: 0x7f080012
			public const int abc_shareactionprovider_share_with = 2131230738;
			
			// aapt resource value: 0x7f080011
			public const int abc_shareactionprovider_share_with_application = 2131230737;
			
			// aapt resource value: 0x7f08005b
			public const int about_prompt = 2131230811;
			
			// aapt resource value: 0x7f08004b
			public const int app_id = 2131230795;
			
			// aapt resource value: 0x7f08004a
			public const int app_name = 2131230794;
			
			// aapt resource value: 0x7f080028
			public const int auth_client_needs_enabling_title = 2131230760;
			
			// aapt resource value: 0x7f080029
			public const int auth_client_needs_installation_title = 2131230761;
			
			// aapt resource value: 0x7f08002a
			public const int auth_client_needs_update_title = 2131230762;
			
			// aapt resource value: 0x7f08002b
			public const int auth_client_play_services_err_notification_msg = 2131230763;
			
			// aapt resource value: 0x7f08002c
			public const int auth_client_requested_by_msg = 2131230764;
			
			// aapt resource value: 0x7f080027
			public const int auth_client_using_bad_version_title = 2131230759;
			
			// aapt resource value: 0x7f08003d
			public const int com_facebook_choose_friends = 2131230781;
			
			// aapt resource value: 0x7f08002e
			public const int com_facebook_dialogloginactivity_ok_button = 2131230766;
			
			// aapt resource value: 0x7f080041
			public const int com_facebook_internet_permission_error_message = 2131230785;
			
			// aapt resource value: 0x7f080040
			public const int com_facebook_internet_permission_error_title = 2131230784;
			
			// aapt resource value: 0x7f08003f
			public const int com_facebook_loading = 2131230783;
			
			// aapt resource value: 0x7f080034
			public const int com_facebook_loginview_cancel_action = 2131230772;
			
			// aapt resource value: 0x7f080030
			public const int com_facebook_loginview_log_in_button = 2131230768;
			
			// aapt resource value: 0x7f080033
			public const int com_facebook_loginview_log_out_action = 2131230771;
			
			// aapt resource value: 0x7f08002f
			public const int com_facebook_loginview_log_out_button = 2131230767;
			
			// aapt resource value: 0x7f080031
			public const int com_facebook_loginview_logged_in_as = 2131230769;
			
			// aapt resource value: 0x7f080032
			public const int com_facebook_loginview_logged_in_using_facebook = 2131230770;
			
			// aapt resource value: 0x7f080035
			public const int com_facebook_logo_content_description = 2131230773;
			
			// aapt resource value: 0x7f08003e
			public const int com_facebook_nearby = 2131230782;
			
			// aapt resource value: 0x7f08003c
			public const int com_facebook_picker_done_button_text = 2131230780;
			
			// aapt resource value: 0x7f08003a
			public const int com_facebook_placepicker_subtitle_catetory_only_format = 2131230778;
			
			// aapt resource value: 0x7f080039
			public const int com_facebook_placepicker_subtitle_format = 2131230777;
			
			// aapt resource value: 0x7f08003b
			public const int com_facebook_placepicker_subtitle_were_here_only_format = 2131230779;
			
			// aapt resource value: 0x7f080044
			public const int com_facebook_requesterror_password_changed = 2131230788;
			
			// aapt resource value: 0x7f080046
			public const int com_facebook_requesterror_permissions = 2131230790;
			
			// aapt resource value: 0x7f080045
			public const int com_facebook_requesterror_reconnect = 2131230789;
			
			// aapt resource value: 0x7f080043
			public const int com_facebook_requesterror_relogin = 2131230787;
			
			// aapt resource value: 0x7f080042
			public const int com_facebook_requesterror_web_login = 2131230786;
			
			// aapt resource value: 0x7f080047
			public const int com_facebook_tooltip_default = 2131230791;
			
			// aapt resource value: 0x7f080036
			public const int com_facebook_usersettingsfragment_log_in_button = 2131230774;
			
			// aapt resource value: 0x7f080037
			public const int com_facebook_usersettingsfragment_logged_in = 2131230775;
			
			// aapt resource value: 0x7f080038
			public const int com_facebook_usersettingsfragment_not_logged_in = 2131230776;
			
			// aapt resource value: 0x7f080019
			public const int common_google_play_services_enable_button = 2131230745;
			
			// aapt resource value: 0x7f080018
			public const int common_google_play_services_enable_text = 2131230744;
			
			// aapt resource value: 0x7f080017
			public const int common_google_play_services_enable_title = 2131230743;
			
			// aapt resource value: 0x7f080016
			public const int common_google_play_services_install_button = 2131230742;
			
			// aapt resource value: 0x7f080014
			public const int common_google_play_services_install_text_phone = 2131230740;
			
			// aapt resource value: 0x7f080015
			public const int common_google_play_services_install_text_tablet = 2131230741;
			
			// aapt resource value: 0x7f080013
			public const int common_google_play_services_install_title = 2131230739;
			
			// aapt resource value: 0x7f08001f
			public const int common_google_play_services_invalid_account_text = 2131230751;
			
			// aapt resource value: 0x7f08001e
			public const int common_google_play_services_invalid_account_title = 2131230750;
			
			// aapt resource value: 0x7f08001d
			public const int common_google_play_services_network_error_text = 2131230749;
			
			// aapt resource value: 0x7f08001c
			public const int common_google_play_services_network_error_title = 2131230748;
			
			// aapt resource value: 0x7f080020
			public const int common_google_play_services_unknown_issue = 2131230752;
			
			// aapt resource value: 0x7f080023
			public const int common_google_play_services_unsupported_date_text = 2131230755;
			
			// aapt resource value: 0x7f080022
			public const int common_google_play_services_unsupported_text = 2131230754;
			
			// aapt resource value: 0x7f080021
			public const int common_google_play_services_unsupported_title = 2131230753;
			
			// aapt resource value: 0x7f080024
			public const int common_google_play_services_update_button = 2131230756;
			
			// aapt resource value: 0x7f08001b
			public const int common_google_play_services_update_text = 2131230747;
			
			// aapt resource value: 0x7f08001a
			public const int common_google_play_services_update_title = 2131230746;
			
			// aapt resource value: 0x7f080025
			public const int common_signin_button_text = 2131230757;
			
			// aapt resource value: 0x7f080026
			public const int common_signin_button_text_long = 2131230758;
			
			// aapt resource value: 0x7f080055
			public const int done = 2131230805;
			
			// aapt resource value: 0x7f080052
			public const int drawer_close = 2131230802;
			
			// aapt resource value: 0x7f080051
			public const int drawer_open = 2131230801;
			
			// aapt resource value: 0x7f080054
			public const int driver_mode = 2131230804;
			
			// aapt resource value: 0x7f08004f
			public const int email_support = 2131230799;
			
			// aapt resource value: 0x7f08004e
			public const int facebook_graphuser_image_url = 2131230798;
			
			// aapt resource value: 0x7f08005d
			public const int help_email = 2131230813;
			
			// aapt resource value: 0x7f080059
			public const int label_version_name = 2131230809;
			
			// aapt resource value: 0x7f08002d
			public const int library_name = 2131230765;
			
			// aapt resource value: 0x7f080056
			public const int login_title = 2131230806;
			
			// aapt resource value: 0x7f080053
			public const int menu_refresh = 2131230803;
			
			// aapt resource value: 0x7f080002
			public const int mr_media_route_button_content_description = 2131230722;
			
			// aapt resource value: 0x7f080004
			public const int mr_media_route_chooser_searching = 2131230724;
			
			// aapt resource value: 0x7f080003
			public const int mr_media_route_chooser_title = 2131230723;
			
			// aapt resource value: 0x7f080005
			public const int mr_media_route_controller_disconnect = 2131230725;
			
			// aapt resource value: 0x7f080000
			public const int mr_system_route_name = 2131230720;
			
			// aapt resource value: 0x7f080001
			public const int mr_user_route_category_name = 2131230721;
			
			// aapt resource value: 0x7f080050
			public const int number_support = 2131230800;
			
			// aapt resource value: 0x7f08005a
			public const int referral_facebook_caption = 2131230810;
			
			// aapt resource value: 0x7f080057
			public const int registration_title = 2131230807;
			
			// aapt resource value: 0x7f08004c
			public const int ride_surfing_facebook_logo = 2131230796;
			
			// aapt resource value: 0x7f08004d
			public const int ride_surfing_referral_url = 2131230797;
			
			// aapt resource value: 0x7f080058
			public const int terms_of_service_title = 2131230808;
			
			// aapt resource value: 0x7f08005e
			public const int TermsOfServiceActivityTitle = 2131230814;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		/// <summary>
		///  Wrapper class for the resources inside of the resources directory  XA/Xamarin 
		/// </summary>
		public partial class Style {
			
			// aapt resource value: 0x7f090098
			public const int Default = 2131296408;
			
			// aapt resource value: 0x7f090099
			public const int Montserrat = 2131296409;
			
			// aapt resource value: 0x7f09009a
			public const int Montserrat_Bold = 2131296410;
			
			// aapt resource value: 0x7f09008b
			public const int MyActionBar = 2131296395;
			
			// aapt resource value: 0x7f09008c
			public const int MyActionBarTitleText = 2131296396;
			
			// aapt resource value: 0x7f09008a
			public const int RideShareDroid = 2131296394;
			
			// aapt resource value: 0x7f090067
			public const int TextAppearance_AppCompat_Base_CompactMenu_Dialog = 2131296359;
			
			// aapt resource value: 0x7f090071
			public const int TextAppearance_AppCompat_Base_SearchResult = 2131296369;
			
			// aapt resource value: 0x7f090073
			public const int TextAppearance_AppCompat_Base_SearchResult_Subtitle = 2131296371;
			
			// aapt resource value: 0x7f090072
			public const int TextAppearance_AppCompat_Base_SearchResult_Title = 2131296370;
			
			// aapt resource value: 0x7f09006d
			public const int TextAppearance_AppCompat_Base_Widget_PopupMenu_Large = 2131296365;
			
			// aapt resource value: 0x7f09006e
			public const int TextAppearance_AppCompat_Base_Widget_PopupMenu_Small = 2131296366;
			
			// aapt resource value: 0x7f090074
			public const int TextAppearance_AppCompat_Light_Base_SearchResult = 2131296372;
			
			// aapt resource value: 0x7f090076
			public const int TextAppearance_AppCompat_Light_Base_SearchResult_Subtitle = 2131296374;
			
			// aapt resource value: 0x7f090075
			public const int TextAppearance_AppCompat_Light_Base_SearchResult_Title = 2131296373;
			
			// aapt resource value: 0x7f09006f
			public const int TextAppearance_AppCompat_Light_Base_Widget_PopupMenu_Large = 2131296367;
			
			// aapt resource value: 0x7f090070
			public const int TextAppearance_AppCompat_Light_Base_Widget_PopupMenu_Small = 2131296368;
			
			// aapt resource value: 0x7f090039
			public const int TextAppearance_AppCompat_Light_SearchResult_Subtitle = 2131296313;
			
			// aapt resource value: 0x7f090038
			public const int TextAppearance_AppCompat_Light_SearchResult_Title = 2131296312;
			
			// aapt resource value: 0x7f090034
			public const int TextAppearance_AppCompat_Light_Widget_PopupMenu_Large = 2131296308;
			
			// aapt resource value: 0x7f090035
			public const int TextAppearance_AppCompat_Light_Widget_PopupMenu_Small = 2131296309;
			
			// aapt resource value: 0x7f090037
			public const int TextAppearance_AppCompat_SearchResult_Subtitle = 2131296311;
			
			// aapt resource value: 0x7f090036
			public const int TextAppearance_AppCompat_SearchResult_Title = 2131296310;
			
			// aapt resource value: 0x7f09001e
			public const int TextAppearance_AppCompat_Widget_ActionBar_Menu = 2131296286;
			
			// aapt resource value: 0x7f09000a
			public const int TextAppearance_AppCompat_Widget_ActionBar_Subtitle = 2131296266;
			
			// aapt resource value: 0x7f09000c
			public const int TextAppearance_AppCompat_Widget_ActionBar_Subtitle_Inverse = 2131296268;
			
			// aapt resource value: 0x7f090009
			public const int TextAppearance_AppCompat_Widget_ActionBar_Title = 2131296265;
			
			// aapt resource value: 0x7f09000b
			public const int TextAppearance_AppCompat_Widget_ActionBar_Title_Inverse = 2131296267;
			
			// aapt resource value: 0x7f090022
			public const int TextAppearance_AppCompat_Widget_ActionMode_Subtitle = 2131296290;
			
			// aapt resource value: 0x7f090024
			public const int TextAppearance_AppCompat_Widget_ActionMode_Subtitle_Inverse = 2131296292;
			
			// aapt resource value: 0x7f090021
			public const int TextAppearance_AppCompat_Widget_ActionMode_Title = 2131296289;
			
			// aapt resource value: 0x7f090023
			public const int TextAppearance_AppCompat_Widget_ActionMode_Title_Inverse = 2131296291;
			
			// aapt resource value: 0x7f090058
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Menu = 2131296344;
			
			// aapt resource value: 0x7f09005a
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Subtitle = 2131296346;
			
			// aapt resource value: 0x7f09005c
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Subtitle_Inverse = 2131296348;
			
			// aapt resource value: 0x7f090059
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Title = 2131296345;
			
			// aapt resource value: 0x7f09005b
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Title_Inverse = 2131296347;
			
			// aapt resource value: 0x7f090055
			public const int TextAppearance_AppCompat_Widget_Base_ActionMode_Subtitle = 2131296341;
			
			// aapt resource value: 0x7f090057
			public const int TextAppearance_AppCompat_Widget_Base_ActionMode_Subtitle_Inverse = 2131296343;
			
			// aapt resource value: 0x7f090054
			public const int TextAppearance_AppCompat_Widget_Base_ActionMode_Title = 2131296340;
			
			// aapt resource value: 0x7f090056
			public const int TextAppearance_AppCompat_Widget_Base_ActionMode_Title_Inverse = 2131296342;
			
			// aapt resource value: 0x7f090065
			public const int TextAppearance_AppCompat_Widget_Base_DropDownItem = 2131296357;
			
			// aapt resource value: 0x7f090025
			public const int TextAppearance_AppCompat_Widget_DropDownItem = 2131296293;
			
			// aapt resource value: 0x7f090032
			public const int TextAppearance_AppCompat_Widget_PopupMenu_Large = 2131296306;
			
			// aapt resource value: 0x7f090033
			public const int TextAppearance_AppCompat_Widget_PopupMenu_Small = 2131296307;
			
			// aapt resource value: 0x7f090066
			public const int TextAppearance_Widget_AppCompat_Base_ExpandedMenu_Item = 2131296358;
			
			// aapt resource value: 0x7f09002c
			public const int TextAppearance_Widget_AppCompat_ExpandedMenu_Item = 2131296300;
			
			// aapt resource value: 0x7f09007b
			public const int Theme_AppCompat = 2131296379;
			
			// aapt resource value: 0x7f090085
			public const int Theme_AppCompat_Base_CompactMenu = 2131296389;
			
			// aapt resource value: 0x7f090086
			public const int Theme_AppCompat_Base_CompactMenu_Dialog = 2131296390;
			
			// aapt resource value: 0x7f09007e
			public const int Theme_AppCompat_CompactMenu = 2131296382;
			
			// aapt resource value: 0x7f09007f
			public const int Theme_AppCompat_CompactMenu_Dialog = 2131296383;
			
			// aapt resource value: 0x7f09007c
			public const int Theme_AppCompat_Light = 2131296380;
			
			// aapt resource value: 0x7f09007d
			public const int Theme_AppCompat_Light_DarkActionBar = 2131296381;
			
			// aapt resource value: 0x7f090080
			public const int Theme_Base = 2131296384;
			
			// aapt resource value: 0x7f090082
			public const int Theme_Base_AppCompat = 2131296386;
			
			// aapt resource value: 0x7f090083
			public const int Theme_Base_AppCompat_Light = 2131296387;
			
			// aapt resource value: 0x7f090084
			public const int Theme_Base_AppCompat_Light_DarkActionBar = 2131296388;
			
			// aapt resource value: 0x7f090081
			public const int Theme_Base_Light = 2131296385;
			
			// aapt resource value: 0x7f090002
			public const int Theme_MediaRouter = 2131296258;
			
			// aapt resource value: 0x7f090003
			public const int Theme_MediaRouter_Light = 2131296259;
			
			// aapt resource value: 0x7f090004
			public const int Widget_AppCompat_ActionBar = 2131296260;
			
			// aapt resource value: 0x7f090006
			public const int Widget_AppCompat_ActionBar_Solid = 2131296262;
			
			// aapt resource value: 0x7f090015
			public const int Widget_AppCompat_ActionBar_TabBar = 2131296277;
			
			// aapt resource value: 0x7f09001b
			public const int Widget_AppCompat_ActionBar_TabText = 2131296283;
			
			// aapt resource value: 0x7f090018
			public const int Widget_AppCompat_ActionBar_TabView = 2131296280;
			
			// aapt resource value: 0x7f09000f
			public const int Widget_AppCompat_ActionButton = 2131296271;
			
			// aapt resource value: 0x7f090011
			public const int Widget_AppCompat_ActionButton_CloseMode = 2131296273;
			
			// aapt resource value: 0x7f090013
			public const int Widget_AppCompat_ActionButton_Overflow = 2131296275;
			
			// aapt resource value: 0x7f09001f
			public const int Widget_AppCompat_ActionMode = 2131296287;
			
			// aapt resource value: 0x7f09003c
			public const int Widget_AppCompat_ActivityChooserView = 2131296316;
			
			// aapt resource value: 0x7f09003a
			public const int Widget_AppCompat_AutoCompleteTextView = 2131296314;
			
			// aapt resource value: 0x7f09003e
			public const int Widget_AppCompat_Base_ActionBar = 2131296318;
			
			// aapt resource value: 0x7f090040
			public const int Widget_AppCompat_Base_ActionBar_Solid = 2131296320;
			
			// aapt resource value: 0x7f090049
			public const int Widget_AppCompat_Base_ActionBar_TabBar = 2131296329;
			
			// aapt resource value: 0x7f09004f
			public const int Widget_AppCompat_Base_ActionBar_TabText = 2131296335;
			
			// aapt resource value: 0x7f09004c
			public const int Widget_AppCompat_Base_ActionBar_TabView = 2131296332;
			
			// aapt resource value: 0x7f090043
			public const int Widget_AppCompat_Base_ActionButton = 2131296323;
			
			// aapt resource value: 0x7f090045
			public const int Widget_AppCompat_Base_ActionButton_CloseMode = 2131296325;
			
			// aapt resource value: 0x7f090047
			public const int Widget_AppCompat_Base_ActionButton_Overflow = 2131296327;
			
			// aapt resource value: 0x7f090052
			public const int Widget_AppCompat_Base_ActionMode = 2131296338;
			
			// aapt resource value: 0x7f090079
			public const int Widget_AppCompat_Base_ActivityChooserView = 2131296377;
			
			// aapt resource value: 0x7f090077
			public const int Widget_AppCompat_Base_AutoCompleteTextView = 2131296375;
			
			// aapt resource value: 0x7f090061
			public const int Widget_AppCompat_Base_DropDownItem_Spinner = 2131296353;
			
			// aapt resource value: 0x7f090069
			public const int Widget_AppCompat_Base_ListPopupWindow = 2131296361;
			
			// aapt resource value: 0x7f090063
			public const int Widget_AppCompat_Base_ListView_DropDown = 2131296355;
			
			// aapt resource value: 0x7f090068
			public const int Widget_AppCompat_Base_ListView_Menu = 2131296360;
			
			// aapt resource value: 0x7f09006b
			public const int Widget_AppCompat_Base_PopupMenu = 2131296363;
			
			// aapt resource value: 0x7f09005e
			public const int Widget_AppCompat_Base_ProgressBar = 2131296350;
			
			// aapt resource value: 0x7f09005d
			public const int Widget_AppCompat_Base_ProgressBar_Horizontal = 2131296349;
			
			// aapt resource value: 0x7f09005f
			public const int Widget_AppCompat_Base_Spinner = 2131296351;
			
			// aapt resource value: 0x7f090028
			public const int Widget_AppCompat_DropDownItem_Spinner = 2131296296;
			
			// aapt resource value: 0x7f090005
			public const int Widget_AppCompat_Light_ActionBar = 2131296261;
			
			// aapt resource value: 0x7f090007
			public const int Widget_AppCompat_Light_ActionBar_Solid = 2131296263;
			
			// aapt resource value: 0x7f090008
			public const int Widget_AppCompat_Light_ActionBar_Solid_Inverse = 2131296264;
			
			// aapt resource value: 0x7f090016
			public const int Widget_AppCompat_Light_ActionBar_TabBar = 2131296278;
			
			// aapt resource value: 0x7f090017
			public const int Widget_AppCompat_Light_ActionBar_TabBar_Inverse = 2131296279;
			
			// aapt resource value: 0x7f09001c
			public const int Widget_AppCompat_Light_ActionBar_TabText = 2131296284;
			
			// aapt resource value: 0x7f09001d
			public const int Widget_AppCompat_Light_ActionBar_TabText_Inverse = 2131296285;
			
			// aapt resource value: 0x7f090019
			public const int Widget_AppCompat_Light_ActionBar_TabView = 2131296281;
			
			// aapt resource value: 0x7f09001a
			public const int Widget_AppCompat_Light_ActionBar_TabView_Inverse = 2131296282;
			
			// aapt resource value: 0x7f090010
			public const int Widget_AppCompat_Light_ActionButton = 2131296272;
			
			// aapt resource value: 0x7f090012
			public const int Widget_AppCompat_Light_ActionButton_CloseMode = 2131296274;
			
			// aapt resource value: 0x7f090014
			public const int Widget_AppCompat_Light_ActionButton_Overflow = 2131296276;
			
			// aapt resource value: 0x7f090020
			public const int Widget_AppCompat_Light_ActionMode_Inverse = 2131296288;
			
			// aapt resource value: 0x7f09003d
			public const int Widget_AppCompat_Light_ActivityChooserView = 2131296317;
			
			// aapt resource value: 0x7f09003b
			public const int Widget_AppCompat_Light_AutoCompleteTextView = 2131296315;
			
			// aapt resource value: 0x7f09003f
			public const int Widget_AppCompat_Light_Base_ActionBar = 2131296319;
			
			// aapt resource value: 0x7f090041
			public const int Widget_AppCompat_Light_Base_ActionBar_Solid = 2131296321;
			
			// aapt resource value: 0x7f090042
			public const int Widget_AppCompat_Light_Base_ActionBar_Solid_Inverse = 2131296322;
			
			// aapt resource value: 0x7f09004a
			public const int Widget_AppCompat_Light_Base_ActionBar_TabBar = 2131296330;
			
			// aapt resource value: 0x7f09004b
			public const int Widget_AppCompat_Light_Base_ActionBar_TabBar_Inverse = 2131296331;
			
			// aapt resource value: 0x7f090050
			public const int Widget_AppCompat_Light_Base_ActionBar_TabText = 2131296336;
			
			// aapt resource value: 0x7f090051
			public const int Widget_AppCompat_Light_Base_ActionBar_TabText_Inverse = 2131296337;
			
			// aapt resource value: 0x7f09004d
			public const int Widget_AppCompat_Light_Base_ActionBar_TabView = 2131296333;
			
			// aapt resource value: 0x7f09004e
			public const int Widget_AppCompat_Light_Base_ActionBar_TabView_Inverse = 2131296334;
			
			// aapt resource value: 0x7f090044
			public const int Widget_AppCompat_Light_Base_ActionButton = 2131296324;
			
			// aapt resource value: 0x7f090046
			public const int Widget_AppCompat_Light_Base_ActionButton_CloseMode = 2131296326;
			
			// aapt resource value: 0x7f090048
			public const int Widget_AppCompat_Light_Base_ActionButton_Overflow = 2131296328;
			
			// aapt resource value: 0x7f090053
			public const int Widget_AppCompat_Light_Base_ActionMode_Inverse = 2131296339;
			
			// aapt resource value: 0x7f09007a
			public const int Widget_AppCompat_Light_Base_ActivityChooserView = 2131296378;
			
			// aapt resource value: 0x7f090078
			public const int Widget_AppCompat_Light_Base_AutoCompleteTextView = 2131296376;
			
			// aapt resource value: 0x7f090062
			public const int Widget_AppCompat_Light_Base_DropDownItem_Spinner = 2131296354;
			
			// aapt resource value: 0x7f09006a
			public const int Widget_AppCompat_Light_Base_ListPopupWindow = 2131296362;
			
			// aapt resource value: 0x7f090064
			public const int Widget_AppCompat_Light_Base_ListView_DropDown = 2131296356;
			
			// aapt resource value: 0x7f09006c
			public const int Widget_AppCompat_Light_Base_PopupMenu = 2131296364;
			
			// aapt resource value: 0x7f090060
			public const int Widget_AppCompat_Light_Base_Spinner = 2131296352;
			
			// aapt resource value: 0x7f090029
			public const int Widget_AppCompat_Light_DropDownItem_Spinner = 2131296297;
			
			// aapt resource value: 0x7f09002e
			public const int Widget_AppCompat_Light_ListPopupWindow = 2131296302;
			
			// aapt resource value: 0x7f09002b
			public const int Widget_AppCompat_Light_ListView_DropDown = 2131296299;
			
			// aapt resource value: 0x7f090030
			public const int Widget_AppCompat_Light_PopupMenu = 2131296304;
			
			// aapt resource value: 0x7f090027
			public const int Widget_AppCompat_Light_Spinner_DropDown_ActionBar = 2131296295;
			
			// aapt resource value: 0x7f09002d
			public const int Widget_AppCompat_ListPopupWindow = 2131296301;
			
			// aapt resource value: 0x7f09002a
			public const int Widget_AppCompat_ListView_DropDown = 2131296298;
			
			// aapt resource value: 0x7f090031
			public const int Widget_AppCompat_ListView_Menu = 2131296305;
			
			// aapt resource value: 0x7f09002f
			public const int Widget_AppCompat_PopupMenu = 2131296303;
			
			// aapt resource value: 0x7f09000e
			public const int Widget_AppCompat_ProgressBar = 2131296270;
			
			// aapt resource value: 0x7f09000d
			public const int Widget_AppCompat_ProgressBar_Horizontal = 2131296269;
			
			// aapt resource value: 0x7f090026
			public const int Widget_AppCompat_Spinner_DropDown_ActionBar = 2131296294;
			
			// aapt resource value: 0x7f090001
			public const int Widget_MediaRouter_Light_MediaRouteButton = 2131296257;
			
			// aapt resource value: 0x7f090000
			public const int Widget_MediaRouter_MediaRouteButton = 2131296256;
			
			// aapt resource value: 0x7f090090
			public const int btnCancelCall = 2131296400;
			
			// aapt resource value: 0x7f090091
			public const int btnCancelRide = 2131296401;
			
			// aapt resource value: 0x7f09008d
			public const int btnDefault = 2131296397;
			
			// aapt resource value: 0x7f09008e
			public const int btnGreen = 2131296398;
			
			// aapt resource value: 0x7f090093
			public const int btnNavigateCall = 2131296403;
			
			// aapt resource value: 0x7f09008f
			public const int btnShare = 2131296399;
			
			// aapt resource value: 0x7f090087
			public const int com_facebook_loginview_default_style = 2131296391;
			
			// aapt resource value: 0x7f090088
			public const int com_facebook_loginview_silver_style = 2131296392;
			
			// aapt resource value: 0x7f090092
			public const int labelTextDefault = 2131296402;
			
			// aapt resource value: 0x7f090095
			public const int labelsSubTitle = 2131296405;
			
			// aapt resource value: 0x7f090096
			public const int lblViewPassengerInfo = 2131296406;
			
			// aapt resource value: 0x7f090097
			public const int linearDriverView = 2131296407;
			
			// aapt resource value: 0x7f090094
			public const int textview_eta = 2131296404;
			
			// aapt resource value: 0x7f090089
			public const int tooltip_bubble_text = 2131296393;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		/// <summary>
		///  Wrapper class for the resources inside of the resources directory  XA/Xamarin 
		/// </summary>
		public partial class Xml {
			
			// aapt resource value: 0x7f060000
			public const int fonts = 2131099648;
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
		
		/// <summary>
		///  Wrapper class for the resources inside of the resources directory  XA/Xamarin 
		/// </summary>
		public partial class Styleable {
			
			
			// aapt resource value: { 0x7f010026,0x7f010027,0x7f010028,0x7f010029,0x7f01002a,0x7f01002b,0x7f01002c,0x7f01002d,0x7f01002e,0x7f01002f,0x7f010030,0x7f010031,0x7f010032,0x7f010033,0x7f010034,0x7f010035,0x7f010036,0x7f010037,0x7f010038 }
			public static int[] ActionBar = new int[] {
					2130772006,
					2130772007,
					2130772008,
					2130772009,
					2130772010,
					2130772011,
					2130772012,
					2130772013,
					2130772014,
					2130772015,
					2130772016,
					2130772017,
					2130772018,
					2130772019,
					2130772020,
					2130772021,
					2130772022,
					2130772023,
					2130772024};
			
			// aapt resource value: 10
			public const int ActionBar_background = 10;
			
			// aapt resource value: 12
			public const int ActionBar_backgroundSplit = 12;
			
			// aapt resource value: 11
			public const int ActionBar_backgroundStacked = 11;
			
			// aapt resource value: 13
			public const int ActionBar_customNavigationLayout = 13;
			
			// aapt resource value: 3
			public const int ActionBar_displayOptions = 3;
			
			// aapt resource value: 9
			public const int ActionBar_divider = 9;
			
			// aapt resource value: 1
			public const int ActionBar_height = 1;
			
			// aapt resource value: 14
			public const int ActionBar_homeLayout = 14;
			
			// aapt resource value: 7
			public const int ActionBar_icon = 7;
			
			// aapt resource value: 16
			public const int ActionBar_indeterminateProgressStyle = 16;
			
			// aapt resource value: 18
			public const int ActionBar_itemPadding = 18;
			
			// aapt resource value: 8
			public const int ActionBar_logo = 8;
			
			// aapt resource value: 2
			public const int ActionBar_navigationMode = 2;
			
			// aapt resource value: 17
			public const int ActionBar_progressBarPadding = 17;
			
			// aapt resource value: 15
			public const int ActionBar_progressBarStyle = 15;
			
			// aapt resource value: 4
			public const int ActionBar_subtitle = 4;
			
			// aapt resource value: 6
			public const int ActionBar_subtitleTextStyle = 6;
			
			// aapt resource value: 0
			public const int ActionBar_title = 0;
			
			// aapt resource value: 5
			public const int ActionBar_titleTextStyle = 5;
			
			// aapt resource value: { 0x010100b3 }
			public static int[] ActionBarLayout = new int[] {
					16842931};
			
			// aapt resource value: 0
			public const int ActionBarLayout_android_layout_gravity = 0;
			
			// aapt resource value: { 0x7f010005,0x7f010006,0x7f010007 }
			public static int[] ActionBarWindow = new int[] {
					2130771973,
					2130771974,
					2130771975};
			
			// aapt resource value: 0
			public const int ActionBarWindow_windowActionBar = 0;
			
			// aapt resource value: 1
			public const int ActionBarWindow_windowActionBarOverlay = 1;
			
			// aapt resource value: 2
			public const int ActionBarWindow_windowSplitActionBar = 2;
			
			// aapt resource value: { 0x0101013f }
			public static int[] ActionMenuItemView = new int[] {
					16843071};
			
			// aapt resource value: 0
			public const int ActionMenuItemView_android_minWidth = 0;
			
			public static int[] ActionMenuView;
			
			// aapt resource value: { 0x7f010027,0x7f01002b,0x7f01002c,0x7f010030,0x7f010032 }
			public static int[] ActionMode = new int[] {
					2130772007,
					2130772011,
					2130772012,
					2130772016,
					2130772018};
			
			// aapt resource value: 3
			public const int ActionMode_background = 3;
			
			// aapt resource value: 4
			public const int ActionMode_backgroundSplit = 4;
			
			// aapt resource value: 0
			public const int ActionMode_height = 0;
			
			// aapt resource value: 2
			public const int ActionMode_subtitleTextStyle = 2;
			
			// aapt resource value: 1
			public const int ActionMode_titleTextStyle = 1;
			
			// aapt resource value: { 0x7f01006b,0x7f01006c }
			public static int[] ActivityChooserView = new int[] {
					2130772075,
					2130772076};
			
			// aapt resource value: 1
			public const int ActivityChooserView_expandActivityOverflowButtonDrawable = 1;
			
			// aapt resource value: 0
			public const int ActivityChooserView_initialActivityCount = 0;
			
			// aapt resource value: { 0x7f01006f,0x7f010070,0x7f010071 }
			public static int[] AdsAttrs = new int[] {
					2130772079,
					2130772080,
					2130772081};
			
			// aapt resource value: 0
			public const int AdsAttrs_adSize = 0;
			
			// aapt resource value: 1
			public const int AdsAttrs_adSizes = 1;
			
			// aapt resource value: 2
			public const int AdsAttrs_adUnitId = 2;
			
			// aapt resource value: { 0x7f01006e }
			public static int[] CompatTextView = new int[] {
					2130772078};
			
			// aapt resource value: 0
			public const int CompatTextView_textAllCaps = 0;
			
			// aapt resource value: { 0x01010097,0x7f01009e }
			public static int[] Fonts = new int[] {
					16842903,
					2130772126};
			
			// aapt resource value: 0
			public const int Fonts_android_textStyle = 0;
			
			// aapt resource value: 1
			public const int Fonts_font = 1;
			
			// aapt resource value: { 0x7f01002f,0x7f010056,0x7f010057 }
			public static int[] LinearLayoutICS = new int[] {
					2130772015,
					2130772054,
					2130772055};
			
			// aapt resource value: 0
			public const int LinearLayoutICS_divider = 0;
			
			// aapt resource value: 2
			public const int LinearLayoutICS_dividerPadding = 2;
			
			// aapt resource value: 1
			public const int LinearLayoutICS_showDividers = 1;
			
			// aapt resource value: { 0x7f010072,0x7f010073,0x7f010074,0x7f010075,0x7f010076,0x7f010077,0x7f010078,0x7f010079,0x7f01007a,0x7f01007b,0x7f01007c,0x7f01007d,0x7f01007e,0x7f01007f }
			public static int[] MapAttrs = new int[] {
					2130772082,
					2130772083,
					2130772084,
					2130772085,
					2130772086,
					2130772087,
					2130772088,
					2130772089,
					2130772090,
					2130772091,
					2130772092,
					2130772093,
					2130772094,
					2130772095};
			
			// aapt resource value: 1
			public const int MapAttrs_cameraBearing = 1;
			
			// aapt resource value: 2
			public const int MapAttrs_cameraTargetLat = 2;
			
			// aapt resource value: 3
			public const int MapAttrs_cameraTargetLng = 3;
			
			// aapt resource value: 4
			public const int MapAttrs_cameraTilt = 4;
			
			// aapt resource value: 5
			public const int MapAttrs_cameraZoom = 5;
			
			// aapt resource value: 0
			public const int MapAttrs_mapType = 0;
			
			// aapt resource value: 6
			public const int MapAttrs_uiCompass = 6;
			
			// aapt resource value: 7
			public const int MapAttrs_uiRotateGestures = 7;
			
			// aapt resource value: 8
			public const int MapAttrs_uiScrollGestures = 8;
			
			// aapt resource value: 9
			public const int MapAttrs_uiTiltGestures = 9;
			
			// aapt resource value: 10
			public const int MapAttrs_uiZoomControls = 10;
			
			// aapt resource value: 11
			public const int MapAttrs_uiZoomGestures = 11;
			
			// aapt resource value: 12
			public const int MapAttrs_useViewLifecycle = 12;
			
			// aapt resource value: 13
			public const int MapAttrs_zOrderOnTop = 13;
			
			// aapt resource value: { 0x0101013f,0x01010140,0x7f010000 }
			public static int[] MediaRouteButton = new int[] {
					16843071,
					16843072,
					2130771968};
			
			// aapt resource value: 1
			public const int MediaRouteButton_android_minHeight = 1;
			
			// aapt resource value: 0
			public const int MediaRouteButton_android_minWidth = 0;
			
			// aapt resource value: 2
			public const int MediaRouteButton_externalRouteEnabledDrawable = 2;
			
			// aapt resource value: { 0x0101000e,0x010100d0,0x01010194,0x010101de,0x010101df,0x010101e0 }
			public static int[] MenuGroup = new int[] {
					16842766,
					16842960,
					16843156,
					16843230,
					16843231,
					16843232};
			
			// aapt resource value: 5
			public const int MenuGroup_android_checkableBehavior = 5;
			
			// aapt resource value: 0
			public const int MenuGroup_android_enabled = 0;
			
			// aapt resource value: 1
			public const int MenuGroup_android_id = 1;
			
			// aapt resource value: 3
			public const int MenuGroup_android_menuCategory = 3;
			
			// aapt resource value: 4
			public const int MenuGroup_android_orderInCategory = 4;
			
			// aapt resource value: 2
			public const int MenuGroup_android_visible = 2;
			
			// aapt resource value: { 0x01010002,0x0101000e,0x010100d0,0x01010106,0x01010194,0x010101de,0x010101df,0x010101e1,0x010101e2,0x010101e3,0x010101e4,0x010101e5,0x0101026f,0x7f01004e,0x7f01004f,0x7f010050,0x7f010051 }
			public static int[] MenuItem = new int[] {
					16842754,
					16842766,
					16842960,
					16843014,
					16843156,
					16843230,
					16843231,
					16843233,
					16843234,
					16843235,
					16843236,
					16843237,
					16843375,
					2130772046,
					2130772047,
					2130772048,
					2130772049};
			
			// aapt resource value: 14
			public const int MenuItem_actionLayout = 14;
			
			// aapt resource value: 16
			public const int MenuItem_actionProviderClass = 16;
			
			// aapt resource value: 15
			public const int MenuItem_actionViewClass = 15;
			
			// aapt resource value: 9
			public const int MenuItem_android_alphabeticShortcut = 9;
			
			// aapt resource value: 11
			public const int MenuItem_android_checkable = 11;
			
			// aapt resource value: 3
			public const int MenuItem_android_checked = 3;
			
			// aapt resource value: 1
			public const int MenuItem_android_enabled = 1;
			
			// aapt resource value: 0
			public const int MenuItem_android_icon = 0;
			
			// aapt resource value: 2
			public const int MenuItem_android_id = 2;
			
			// aapt resource value: 5
			public const int MenuItem_android_menuCategory = 5;
			
			// aapt resource value: 10
			public const int MenuItem_android_numericShortcut = 10;
			
			// aapt resource value: 12
			public const int MenuItem_android_onClick = 12;
			
			// aapt resource value: 6
			public const int MenuItem_android_orderInCategory = 6;
			
			// aapt resource value: 7
			public const int MenuItem_android_title = 7;
			
			// aapt resource value: 8
			public const int MenuItem_android_titleCondensed = 8;
			
			// aapt resource value: 4
			public const int MenuItem_android_visible = 4;
			
			// aapt resource value: 13
			public const int MenuItem_showAsAction = 13;
			
			// aapt resource value: { 0x010100ae,0x0101012c,0x0101012d,0x0101012e,0x0101012f,0x01010130,0x01010131,0x01010435 }
			public static int[] MenuView = new int[] {
					16842926,
					16843052,
					16843053,
					16843054,
					16843055,
					16843056,
					16843057,
					16843829};
			
			// aapt resource value: 4
			public const int MenuView_android_headerBackground = 4;
			
			// aapt resource value: 2
			public const int MenuView_android_horizontalDivider = 2;
			
			// aapt resource value: 5
			public const int MenuView_android_itemBackground = 5;
			
			// aapt resource value: 6
			public const int MenuView_android_itemIconDisabledAlpha = 6;
			
			// aapt resource value: 1
			public const int MenuView_android_itemTextAppearance = 1;
			
			// aapt resource value: 7
			public const int MenuView_android_preserveIconSpacing = 7;
			
			// aapt resource value: 3
			public const int MenuView_android_verticalDivider = 3;
			
			// aapt resource value: 0
			public const int MenuView_android_windowAnimationStyle = 0;
			
			// aapt resource value: { 0x7f010080,0x7f010081,0x7f010082,0x7f010083,0x7f010084,0x7f010085,0x7f010086,0x7f010087,0x7f010088,0x7f010089,0x7f01008a,0x7f01008b }
			public static int[] ProgressWheel = new int[] {
					2130772096,
					2130772097,
					2130772098,
					2130772099,
					2130772100,
					2130772101,
					2130772102,
					2130772103,
					2130772104,
					2130772105,
					2130772106,
					2130772107};
			
			// aapt resource value: 3
			public const int ProgressWheel_ahBarColor = 3;
			
			// aapt resource value: 11
			public const int ProgressWheel_ahBarLength = 11;
			
			// aapt resource value: 10
			public const int ProgressWheel_ahBarWidth = 10;
			
			// aapt resource value: 8
			public const int ProgressWheel_ahCircleColor = 8;
			
			// aapt resource value: 7
			public const int ProgressWheel_ahDelayMillis = 7;
			
			// aapt resource value: 9
			public const int ProgressWheel_ahRadius = 9;
			
			// aapt resource value: 4
			public const int ProgressWheel_ahRimColor = 4;
			
			// aapt resource value: 5
			public const int ProgressWheel_ahRimWidth = 5;
			
			// aapt resource value: 6
			public const int ProgressWheel_ahSpinSpeed = 6;
			
			// aapt resource value: 0
			public const int ProgressWheel_ahText = 0;
			
			// aapt resource value: 1
			public const int ProgressWheel_ahTextColor = 1;
			
			// aapt resource value: 2
			public const int ProgressWheel_ahTextSize = 2;
			
			// aapt resource value: { 0x0101011f,0x01010220,0x01010264,0x7f01005b,0x7f01005c }
			public static int[] SearchView = new int[] {
					16843039,
					16843296,
					16843364,
					2130772059,
					2130772060};
			
			// aapt resource value: 2
			public const int SearchView_android_imeOptions = 2;
			
			// aapt resource value: 1
			public const int SearchView_android_inputType = 1;
			
			// aapt resource value: 0
			public const int SearchView_android_maxWidth = 0;
			
			// aapt resource value: 3
			public const int SearchView_iconifiedByDefault = 3;
			
			// aapt resource value: 4
			public const int SearchView_queryHint = 4;
			
			// aapt resource value: { 0x010100af,0x01010175,0x01010176,0x01010262,0x010102ac,0x010102ad,0x7f010052,0x7f010053,0x7f010054,0x7f010055 }
			public static int[] Spinner = new int[] {
					16842927,
					16843125,
					16843126,
					16843362,
					16843436,
					16843437,
					2130772050,
					2130772051,
					2130772052,
					2130772053};
			
			// aapt resource value: 4
			public const int Spinner_android_dropDownHorizontalOffset = 4;
			
			// aapt resource value: 1
			public const int Spinner_android_dropDownSelector = 1;
			
			// aapt resource value: 5
			public const int Spinner_android_dropDownVerticalOffset = 5;
			
			// aapt resource value: 3
			public const int Spinner_android_dropDownWidth = 3;
			
			// aapt resource value: 0
			public const int Spinner_android_gravity = 0;
			
			// aapt resource value: 2
			public const int Spinner_android_popupBackground = 2;
			
			// aapt resource value: 9
			public const int Spinner_disableChildrenWhenDisabled = 9;
			
			// aapt resource value: 8
			public const int Spinner_popupPromptView = 8;
			
			// aapt resource value: 6
			public const int Spinner_prompt = 6;
			
			// aapt resource value: 7
			public const int Spinner_spinnerMode = 7;
			
			// aapt resource value: { 0x7f010048,0x7f010049,0x7f01004a,0x7f01004b,0x7f01004c,0x7f01004d }
			public static int[] Theme = new int[] {
					2130772040,
					2130772041,
					2130772042,
					2130772043,
					2130772044,
					2130772045};
			
			// aapt resource value: 0
			public const int Theme_actionDropDownStyle = 0;
			
			// aapt resource value: 1
			public const int Theme_dropdownListPreferredItemHeight = 1;
			
			// aapt resource value: 5
			public const int Theme_listChoiceBackgroundIndicator = 5;
			
			// aapt resource value: 4
			public const int Theme_panelMenuListTheme = 4;
			
			// aapt resource value: 3
			public const int Theme_panelMenuListWidth = 3;
			
			// aapt resource value: 2
			public const int Theme_popupMenuStyle = 2;
			
			// aapt resource value: { 0x010100da,0x7f010039,0x7f01003a }
			public static int[] View = new int[] {
					16842970,
					2130772025,
					2130772026};
			
			// aapt resource value: 0
			public const int View_android_focusable = 0;
			
			// aapt resource value: 2
			public const int View_paddingEnd = 2;
			
			// aapt resource value: 1
			public const int View_paddingStart = 1;
			
			// aapt resource value: { 0x7f010093 }
			public static int[] com_facebook_friend_picker_fragment = new int[] {
					2130772115};
			
			// aapt resource value: 0
			public const int com_facebook_friend_picker_fragment_multi_select = 0;
			
			// aapt resource value: { 0x7f010098,0x7f010099,0x7f01009a,0x7f01009b }
			public static int[] com_facebook_login_view = new int[] {
					2130772120,
					2130772121,
					2130772122,
					2130772123};
			
			// aapt resource value: 0
			public const int com_facebook_login_view_confirm_logout = 0;
			
			// aapt resource value: 1
			public const int com_facebook_login_view_fetch_user_info = 1;
			
			// aapt resource value: 2
			public const int com_facebook_login_view_login_text = 2;
			
			// aapt resource value: 3
			public const int com_facebook_login_view_logout_text = 3;
			
			// aapt resource value: { 0x7f01008c,0x7f01008d,0x7f01008e,0x7f01008f,0x7f010090,0x7f010091,0x7f010092 }
			public static int[] com_facebook_picker_fragment = new int[] {
					2130772108,
					2130772109,
					2130772110,
					2130772111,
					2130772112,
					2130772113,
					2130772114};
			
			// aapt resource value: 6
			public const int com_facebook_picker_fragment_done_button_background = 6;
			
			// aapt resource value: 4
			public const int com_facebook_picker_fragment_done_button_text = 4;
			
			// aapt resource value: 1
			public const int com_facebook_picker_fragment_extra_fields = 1;
			
			// aapt resource value: 0
			public const int com_facebook_picker_fragment_show_pictures = 0;
			
			// aapt resource value: 2
			public const int com_facebook_picker_fragment_show_title_bar = 2;
			
			// aapt resource value: 5
			public const int com_facebook_picker_fragment_title_bar_background = 5;
			
			// aapt resource value: 3
			public const int com_facebook_picker_fragment_title_text = 3;
			
			// aapt resource value: { 0x7f010094,0x7f010095,0x7f010096,0x7f010097 }
			public static int[] com_facebook_place_picker_fragment = new int[] {
					2130772116,
					2130772117,
					2130772118,
					2130772119};
			
			// aapt resource value: 0
			public const int com_facebook_place_picker_fragment_radius_in_meters = 0;
			
			// aapt resource value: 1
			public const int com_facebook_place_picker_fragment_results_limit = 1;
			
			// aapt resource value: 2
			public const int com_facebook_place_picker_fragment_search_text = 2;
			
			// aapt resource value: 3
			public const int com_facebook_place_picker_fragment_show_search_box = 3;
			
			// aapt resource value: { 0x7f01009c,0x7f01009d }
			public static int[] com_facebook_profile_picture_view = new int[] {
					2130772124,
					2130772125};
			
			// aapt resource value: 1
			public const int com_facebook_profile_picture_view_is_cropped = 1;
			
			// aapt resource value: 0
			public const int com_facebook_profile_picture_view_preset_size = 0;
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
