#pragma warning disable 1591

namespace com.siemens.hearing.arc.androidapp {
	
	
	/// <summary>
	///  Automatically generated resource file by aapt
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		public partial class Id {
			
			public const int ALT = 2131296306;
			
			public const int ArcToolbar = 2131296396;
			
			public const int Button_MoreDetails = 2131296454;
			
			public const int Button_RedirectToRTA = 2131296461;
			
			public const int Button_RemindMeLater = 2131296456;
			
			public const int Button_TakeToWebstore = 2131296452;
			
			public const int CTRL = 2131296307;
			
			public const int EOLScreenLayout = 2131296449;
			
			public const int ExportSuccessfulProgressBar = 2131296460;
			
			public const int FUNCTION = 2131296308;
			
			public const int HolderLayout = 2131296514;
			
			public const int Language_Row_Layout = 2131296498;
			
			public const int LayoutAppInfo = 2131296403;
			
			public const int LayoutNavigationView = 2131296470;
			
			public const int Layout_MoreDetails = 2131296453;
			
			public const int Layout_RemindMeLater = 2131296455;
			
			public const int Layout_TakeToWebstore = 2131296451;
			
			public const int LockScreenDownloadInstallLayout = 2131296520;
			
			public const int LockScreenLayout = 2131296518;
			
			public const int LockScreenMoreDetailsLayout = 2131296522;
			
			public const int META = 2131296309;
			
			public const int NavigationTextview = 2131296471;
			
			public const int PopupLayout = 2131296448;
			
			public const int ProgramSelect_RelativeLayout = 2131296503;
			
			public const int SHIFT = 2131296310;
			
			public const int SYM = 2131296311;
			
			public const int SwitchUseageStatistics = 2131296517;
			
			public const int TextViewHeaderSpatialConfigurator = 2131296398;
			
			public const int TextViewMessageSpatialConfigurator = 2131296399;
			
			public const int TextViewUseageStatistics = 2131296516;
			
			public const int TextViewperformanceLevelListHeader = 2131296400;
			
			public const int Text_Heading = 2131296457;
			
			public const int Text_SubHeading1 = 2131296458;
			
			public const int Text_SubHeading2 = 2131296459;
			
			public const int action0 = 2131296554;
			
			public const int action_bar = 2131296380;
			
			public const int action_bar_activity_content = 2131296257;
			
			public const int action_bar_container = 2131296379;
			
			public const int action_bar_root = 2131296375;
			
			public const int action_bar_spinner = 2131296258;
			
			public const int action_bar_subtitle = 2131296347;
			
			public const int action_bar_title = 2131296346;
			
			public const int action_container = 2131296551;
			
			public const int action_context_bar = 2131296381;
			
			public const int action_divider = 2131296558;
			
			public const int action_image = 2131296552;
			
			public const int action_menu_divider = 2131296259;
			
			public const int action_menu_presenter = 2131296260;
			
			public const int action_mode_bar = 2131296377;
			
			public const int action_mode_bar_stub = 2131296376;
			
			public const int action_mode_close_button = 2131296348;
			
			public const int action_text = 2131296553;
			
			public const int actions = 2131296567;
			
			public const int activityRoot = 2131296395;
			
			public const int activity_chooser_view_content = 2131296349;
			
			public const int @add = 2131296295;
			
			public const int alertTitle = 2131296368;
			
			public const int all = 2131296338;
			
			public const int always = 2131296312;
			
			public const int @async = 2131296342;
			
			public const int auto = 2131296324;
			
			public const int beginning = 2131296303;
			
			public const int blocking = 2131296343;
			
			public const int bottom = 2131296317;
			
			public const int btnAgree = 2131296402;
			
			public const int btnApplyVolume = 2131296626;
			
			public const int btnDoNotShowAgain = 2131296627;
			
			public const int btnSendEmail = 2131296417;
			
			public const int btnSoundBalanceDoNotShowAgain = 2131296623;
			
			public const int btnSoundBalanceOK = 2131296622;
			
			public const int btnVolumeMute = 2131296491;
			
			public const int button1 = 2131296430;
			
			public const int button2 = 2131296431;
			
			public const int button3 = 2131296432;
			
			public const int buttonAdvanceSetup = 2131296591;
			
			public const int buttonCheckBattery = 2131296415;
			
			public const int buttonContinue = 2131296613;
			
			public const int buttonContinueSetup = 2131296593;
			
			public const int buttonLeft = 2131296413;
			
			public const int buttonNotKnown = 2131296612;
			
			public const int buttonPanel = 2131296355;
			
			public const int buttonRight = 2131296414;
			
			public const int buttonRunProducts = 2131296619;
			
			public const int buttonSetupFinish = 2131296589;
			
			public const int buttonSetupProgramUsageNo = 2131296602;
			
			public const int buttonSetupProgramUsageYes = 2131296601;
			
			public const int buttonSetupScanBarcode = 2131296651;
			
			public const int buttonSetupScanWithoutBarcode = 2131296580;
			
			public const int buttonSetupSoundTestNo = 2131296605;
			
			public const int buttonSetupSoundTestYes = 2131296604;
			
			public const int buttonSetupStartSetup = 2131296617;
			
			public const int buttonSetupTinnitusMaskerNo = 2131296609;
			
			public const int buttonSetupTinnitusMaskerYes = 2131296608;
			
			public const int buttonTryAgain = 2131296579;
			
			public const int button_DownloadInstall = 2131296521;
			
			public const int button_MoreDetails_LS = 2131296523;
			
			public const int button_subbrand_first = 2131296584;
			
			public const int button_subbrand_second = 2131296585;
			
			public const int button_subbrand_third = 2131296586;
			
			public const int cancel_action = 2131296555;
			
			public const int center = 2131296325;
			
			public const int center_horizontal = 2131296326;
			
			public const int center_vertical = 2131296327;
			
			public const int checkbox = 2131296371;
			
			public const int chronometer = 2131296563;
			
			public const int clip_horizontal = 2131296334;
			
			public const int clip_vertical = 2131296335;
			
			public const int collapseActionView = 2131296313;
			
			public const int container = 2131296435;
			
			public const int contentFrame = 2131296675;
			
			public const int contentPanel = 2131296358;
			
			public const int coordinator = 2131296436;
			
			public const int custom = 2131296365;
			
			public const int customPanel = 2131296364;
			
			public const int decor_content_parent = 2131296378;
			
			public const int default_activity_button = 2131296352;
			
			public const int design_bottom_sheet = 2131296438;
			
			public const int design_menu_item_action_area = 2131296445;
			
			public const int design_menu_item_action_area_stub = 2131296444;
			
			public const int design_menu_item_text = 2131296443;
			
			public const int design_navigation_view = 2131296442;
			
			public const int devList = 2131296447;
			
			public const int dialog = 2131296428;
			
			public const int dialogMainTextView = 2131296625;
			
			public const int dialogTitleTextView = 2131296624;
			
			public const int disableHome = 2131296288;
			
			public const int editTextBody = 2131296426;
			
			public const int editTextListItemProgramSelectProgramName = 2131296506;
			
			public const int editTextSubject = 2131296424;
			
			public const int editTextTo = 2131296421;
			
			public const int edit_query = 2131296382;
			
			public const int end = 2131296304;
			
			public const int end_padder = 2131296569;
			
			public const int enterAlways = 2131296319;
			
			public const int enterAlwaysCollapsed = 2131296320;
			
			public const int exitUntilCollapsed = 2131296321;
			
			public const int expand_activities_button = 2131296350;
			
			public const int expanded_menu = 2131296370;
			
			public const int fill = 2131296336;
			
			public const int fill_horizontal = 2131296337;
			
			public const int fill_vertical = 2131296328;
			
			public const int @fixed = 2131296340;
			
			public const int forever = 2131296344;
			
			public const int ghost_view = 2131296266;
			
			public const int home = 2131296261;
			
			public const int homeAsUp = 2131296289;
			
			public const int icon = 2131296354;
			
			public const int icon_group = 2131296568;
			
			public const int ifRoom = 2131296314;
			
			public const int image = 2131296351;
			
			public const int imageButtonAuto = 2131296636;
			
			public const int imageButtonCenter = 2131296639;
			
			public const int imageButtonFront = 2131296638;
			
			public const int imageButtonFront01 = 2131296642;
			
			public const int imageButtonFront04 = 2131296643;
			
			public const int imageButtonFront06 = 2131296644;
			
			public const int imageButtonFront09 = 2131296645;
			
			public const int imageButtonFront11 = 2131296646;
			
			public const int imageButtonLeft = 2131296635;
			
			public const int imageButtonRear = 2131296640;
			
			public const int imageButtonRight = 2131296637;
			
			public const int imageViewListItemLanguageSelectCheck = 2131296501;
			
			public const int imageViewListItemLanguageSelectLanguageIcon = 2131296500;
			
			public const int imageViewListItemProgramSelectCheck = 2131296507;
			
			public const int imageViewListItemProgramSelectProgramIcon = 2131296504;
			
			public const int imageViewMF = 2131296592;
			
			public const int imageViewProgramIcon = 2131296655;
			
			public const int imageViewSetupWelcome = 2131296614;
			
			public const int imageViewSpatialConfiguratorAnimator = 2131296633;
			
			public const int imageViewVolumeIcon1 = 2131296656;
			
			public const int imageViewVolumeIcon10 = 2131296665;
			
			public const int imageViewVolumeIcon11 = 2131296666;
			
			public const int imageViewVolumeIcon12 = 2131296667;
			
			public const int imageViewVolumeIcon13 = 2131296668;
			
			public const int imageViewVolumeIcon14 = 2131296669;
			
			public const int imageViewVolumeIcon15 = 2131296670;
			
			public const int imageViewVolumeIcon2 = 2131296657;
			
			public const int imageViewVolumeIcon3 = 2131296658;
			
			public const int imageViewVolumeIcon4 = 2131296659;
			
			public const int imageViewVolumeIcon5 = 2131296660;
			
			public const int imageViewVolumeIcon6 = 2131296661;
			
			public const int imageViewVolumeIcon7 = 2131296662;
			
			public const int imageViewVolumeIcon8 = 2131296663;
			
			public const int imageViewVolumeIcon9 = 2131296664;
			
			public const int imgMoreMenu = 2131296492;
			
			public const int imgProgramDown = 2131296671;
			
			public const int imgProgramUp = 2131296672;
			
			public const int imgViewSelectedProgram = 2131296473;
			
			public const int imgViewSpatialConfigurator = 2131296632;
			
			public const int imgViewTinnitusDown = 2131296483;
			
			public const int imgViewTinnitusUp = 2131296485;
			
			public const int imgViewVolumeDown = 2131296477;
			
			public const int imgViewVolumeUp = 2131296479;
			
			public const int info = 2131296564;
			
			public const int italic = 2131296345;
			
			public const int itemText = 2131296515;
			
			public const int itemTextSingle = 2131296508;
			
			public const int itemTextViewLeft = 2131296495;
			
			public const int itemTextViewRight = 2131296496;
			
			public const int item_touch_helper_previous_elevation = 2131296256;
			
			public const int largeLabel = 2131296434;
			
			public const int layoutBody = 2131296425;
			
			public const int layoutBottomMenu = 2131296490;
			
			public const int layoutHomeScreen = 2131296469;
			
			public const int layoutLanguageSelect = 2131296497;
			
			public const int layoutProgramSelect = 2131296472;
			
			public const int layoutSend = 2131296416;
			
			public const int layoutSideLookControl = 2131296641;
			
			public const int layoutSideLookImage = 2131296630;
			
			public const int layoutSoundBalance = 2131296509;
			
			public const int layoutSpatialConfigurator = 2131296487;
			
			public const int layoutSubject = 2131296422;
			
			public const int layoutTinnitus = 2131296481;
			
			public const int layoutTo = 2131296419;
			
			public const int layoutVolumeControl = 2131296476;
			
			public const int layoutcontent = 2131296418;
			
			public const int left = 2131296329;
			
			public const int line1 = 2131296279;
			
			public const int line3 = 2131296280;
			
			public const int linearLayout1 = 2131296673;
			
			public const int linearLayout2 = 2131296674;
			
			public const int linearLayoutHorizontalButtonGroup = 2131296634;
			
			public const int listLanguage = 2131296493;
			
			public const int listMode = 2131296285;
			
			public const int listPerformanceLevels = 2131296401;
			
			public const int listSoundSettings = 2131296629;
			
			public const int listViewHelp = 2131296468;
			
			public const int listViewLegal = 2131296494;
			
			public const int listViewMore = 2131296524;
			
			public const int list_footer = 2131296581;
			
			public const int list_header_title = 2131296582;
			
			public const int list_item = 2131296353;
			
			public const int mainScrollView = 2131296397;
			
			public const int masked = 2131296677;
			
			public const int media_actions = 2131296557;
			
			public const int message = 2131296649;
			
			public const int middle = 2131296305;
			
			public const int mini = 2131296339;
			
			public const int mr_art = 2131296537;
			
			public const int mr_chooser_list = 2131296526;
			
			public const int mr_chooser_route_desc = 2131296529;
			
			public const int mr_chooser_route_icon = 2131296527;
			
			public const int mr_chooser_route_name = 2131296528;
			
			public const int mr_chooser_title = 2131296525;
			
			public const int mr_close = 2131296534;
			
			public const int mr_control_divider = 2131296540;
			
			public const int mr_control_playback_ctrl = 2131296546;
			
			public const int mr_control_subtitle = 2131296549;
			
			public const int mr_control_title = 2131296548;
			
			public const int mr_control_title_container = 2131296547;
			
			public const int mr_custom_control = 2131296535;
			
			public const int mr_default_control = 2131296536;
			
			public const int mr_dialog_area = 2131296531;
			
			public const int mr_expandable_area = 2131296530;
			
			public const int mr_group_expand_collapse = 2131296550;
			
			public const int mr_media_main_control = 2131296538;
			
			public const int mr_name = 2131296533;
			
			public const int mr_playback_control = 2131296539;
			
			public const int mr_title_bar = 2131296532;
			
			public const int mr_volume_control = 2131296541;
			
			public const int mr_volume_group_list = 2131296542;
			
			public const int mr_volume_item_icon = 2131296544;
			
			public const int mr_volume_slider = 2131296545;
			
			public const int multiply = 2131296296;
			
			public const int my_frame = 2131296631;
			
			public const int navigation_header_container = 2131296441;
			
			public const int never = 2131296315;
			
			public const int none = 2131296290;
			
			public const int normal = 2131296286;
			
			public const int notification_background = 2131296566;
			
			public const int notification_main_column = 2131296560;
			
			public const int notification_main_column_container = 2131296559;
			
			public const int parallax = 2131296332;
			
			public const int parentPanel = 2131296357;
			
			public const int parent_matrix = 2131296267;
			
			public const int pin = 2131296333;
			
			public const int popup_message = 2131296429;
			
			public const int programLayout1 = 2131296571;
			
			public const int programLayout2 = 2131296572;
			
			public const int programLayout3 = 2131296573;
			
			public const int programLayout4 = 2131296574;
			
			public const int programLayout5 = 2131296575;
			
			public const int programLayout6 = 2131296576;
			
			public const int programNumberLayout1 = 2131296611;
			
			public const int programNumberLayout2 = 2131296595;
			
			public const int programNumberLayout3 = 2131296596;
			
			public const int programNumberLayout4 = 2131296597;
			
			public const int programNumberLayout5 = 2131296598;
			
			public const int programNumberLayout6 = 2131296599;
			
			public const int progres = 2131296577;
			
			public const int progressBar = 2131296590;
			
			public const int progress_circular = 2131296262;
			
			public const int progress_horizontal = 2131296263;
			
			public const int radio = 2131296373;
			
			public const int relativeLayoutSoundBalance = 2131296510;
			
			public const int right = 2131296330;
			
			public const int right_icon = 2131296565;
			
			public const int right_side = 2131296561;
			
			public const int save_image_matrix = 2131296268;
			
			public const int save_non_transition_alpha = 2131296269;
			
			public const int save_scale_type = 2131296270;
			
			public const int screen = 2131296297;
			
			public const int scroll = 2131296322;
			
			public const int scrollIndicatorDown = 2131296363;
			
			public const int scrollIndicatorUp = 2131296359;
			
			public const int scrollView = 2131296360;
			
			public const int scrollable = 2131296341;
			
			public const int search_badge = 2131296384;
			
			public const int search_bar = 2131296383;
			
			public const int search_button = 2131296385;
			
			public const int search_close_btn = 2131296390;
			
			public const int search_edit_frame = 2131296386;
			
			public const int search_go_btn = 2131296392;
			
			public const int search_mag_icon = 2131296387;
			
			public const int search_plate = 2131296388;
			
			public const int search_src_text = 2131296389;
			
			public const int search_voice_btn = 2131296393;
			
			public const int seekBarSoundBalance = 2131296513;
			
			public const int seekBarTinnitusMasker = 2131296484;
			
			public const int seekBarVolume = 2131296478;
			
			public const int select_dialog_listview = 2131296394;
			
			public const int separatorProgram = 2131296475;
			
			public const int separatorSpatial = 2131296489;
			
			public const int separatorTinnitus = 2131296486;
			
			public const int separatorVolume = 2131296480;
			
			public const int shortcut = 2131296372;
			
			public const int showCustom = 2131296291;
			
			public const int showHome = 2131296292;
			
			public const int showTitle = 2131296293;
			
			public const int smallLabel = 2131296433;
			
			public const int snackbar_action = 2131296440;
			
			public const int snackbar_text = 2131296439;
			
			public const int snap = 2131296323;
			
			public const int spacer = 2131296356;
			
			public const int split_action_bar = 2131296264;
			
			public const int src_atop = 2131296298;
			
			public const int src_in = 2131296299;
			
			public const int src_over = 2131296300;
			
			public const int start = 2131296331;
			
			public const int status_bar_latest_event_content = 2131296556;
			
			public const int submenuarrow = 2131296374;
			
			public const int submit_area = 2131296391;
			
			public const int svScroll = 2131296570;
			
			public const int tabMode = 2131296287;
			
			public const int tag_transition_group = 2131296281;
			
			public const int text = 2131296282;
			
			public const int text2 = 2131296283;
			
			public const int textContent = 2131296404;
			
			public const int textLayoutAppInfo = 2131296405;
			
			public const int textQRFailureScreen1 = 2131296578;
			
			public const int textSpacerNoButtons = 2131296362;
			
			public const int textSpacerNoTitle = 2131296361;
			
			public const int textView1 = 2131296462;
			
			public const int textView2 = 2131296463;
			
			public const int textView3 = 2131296464;
			
			public const int textView4 = 2131296465;
			
			public const int textView5 = 2131296466;
			
			public const int textView6 = 2131296467;
			
			public const int textViewBass = 2131296511;
			
			public const int textViewBatteryBeepStatus1 = 2131296411;
			
			public const int textViewBatteryBeepStatus2 = 2131296409;
			
			public const int textViewBatteryBeepStatus3 = 2131296407;
			
			public const int textViewBrandSelectionMessage = 2131296583;
			
			public const int textViewConfirmationHint = 2131296606;
			
			public const int textViewEquals1 = 2131296412;
			
			public const int textViewEquals2 = 2131296410;
			
			public const int textViewEquals3 = 2131296408;
			
			public const int textViewListItemLanguageSelectLanguageName = 2131296499;
			
			public const int textViewListItemProgramSelectProgramName = 2131296505;
			
			public const int textViewNumber = 2131296502;
			
			public const int textViewProgramName = 2131296474;
			
			public const int textViewSetupFinishMessage = 2131296588;
			
			public const int textViewSetupFinishTitle = 2131296587;
			
			public const int textViewSetupHint = 2131296618;
			
			public const int textViewSetupProgramNumber = 2131296594;
			
			public const int textViewSetupProgramUsage = 2131296600;
			
			public const int textViewSetupTinitus = 2131296607;
			
			public const int textViewSetupTinitusProgramNumber = 2131296610;
			
			public const int textViewSetupWelcomeText1 = 2131296615;
			
			public const int textViewSetupWelcomeText2 = 2131296616;
			
			public const int textViewSoundTest = 2131296603;
			
			public const int textViewSpatial = 2131296488;
			
			public const int textViewTinnitusMasker = 2131296482;
			
			public const int textViewTreble = 2131296512;
			
			public const int textViewWelcomeText1 = 2131296650;
			
			public const int textViewWelcomeText2 = 2131296652;
			
			public const int textViewWelcomeText3 = 2131296653;
			
			public const int textViewbatteryStatus = 2131296406;
			
			public const int text_input_password_toggle = 2131296446;
			
			public const int text_label_Broadcast = 2131296628;
			
			public const int textinput_counter = 2131296276;
			
			public const int textinput_error = 2131296277;
			
			public const int textlayoutCustomerInfo = 2131296427;
			
			public const int time = 2131296562;
			
			public const int title = 2131296284;
			
			public const int titleDividerNoCustom = 2131296369;
			
			public const int title_template = 2131296367;
			
			public const int toolbar = 2131296647;
			
			public const int toolbar_title = 2131296648;
			
			public const int top = 2131296318;
			
			public const int topPanel = 2131296366;
			
			public const int touch_outside = 2131296437;
			
			public const int transition_current_scene = 2131296271;
			
			public const int transition_layout_save = 2131296272;
			
			public const int transition_position = 2131296273;
			
			public const int transition_scene_layoutid_cache = 2131296274;
			
			public const int transition_transform = 2131296275;
			
			public const int tvSoundBalanceDialogMessage = 2131296621;
			
			public const int tvSoundBalanceDialogTitle = 2131296620;
			
			public const int txtSubject = 2131296423;
			
			public const int txtTo = 2131296420;
			
			public const int uniform = 2131296301;
			
			public const int up = 2131296265;
			
			public const int useLogo = 2131296294;
			
			public const int view_offset_helper = 2131296278;
			
			public const int visible = 2131296676;
			
			public const int volume_item_container = 2131296543;
			
			public const int webView = 2131296450;
			
			public const int webView_LockMessage = 2131296519;
			
			public const int widget = 2131296654;
			
			public const int withText = 2131296316;
			
			public const int wrap_content = 2131296302;
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Integer {
			
			public const int abc_config_activityDefaultDur = 2131427331;
			
			public const int abc_config_activityShortDur = 2131427332;
			
			public const int app_bar_elevation_anim_duration = 2131427336;
			
			public const int bottom_sheet_slide_duration = 2131427337;
			
			public const int cancel_button_image_alpha = 2131427333;
			
			public const int config_tooltipAnimTime = 2131427334;
			
			public const int design_snackbar_text_max_lines = 2131427335;
			
			public const int hide_password_duration = 2131427338;
			
			public const int mr_controller_volume_group_list_animation_duration_ms = 2131427328;
			
			public const int mr_controller_volume_group_list_fade_in_duration_ms = 2131427329;
			
			public const int mr_controller_volume_group_list_fade_out_duration_ms = 2131427330;
			
			public const int show_password_duration = 2131427339;
			
			public const int status_bar_notification_info_maxnum = 2131427340;
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}

        public partial class Interpolator
        {

            public const int mr_fast_out_slow_in = 2131099648;
            public const int mr_linear_out_slow_in = 2131099649;
            static Interpolator()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Interpolator()
            {
            }
        }

        public partial class Layout
		{
			
			public const int abc_action_bar_title_item = 2130903040;
			
			public const int abc_action_bar_up_container = 2130903041;
			
			public const int abc_action_menu_item_layout = 2130903042;
			
			public const int abc_action_menu_layout = 2130903043;
			
			public const int abc_action_mode_bar = 2130903044;
			
			public const int abc_action_mode_close_item_material = 2130903045;
			
			public const int abc_activity_chooser_view = 2130903046;
			
			public const int abc_activity_chooser_view_list_item = 2130903047;
			
			public const int abc_alert_dialog_button_bar_material = 2130903048;
			
			public const int abc_alert_dialog_material = 2130903049;
			
			public const int abc_alert_dialog_title_material = 2130903050;
			
			public const int abc_dialog_title_material = 2130903051;
			
			public const int abc_expanded_menu_layout = 2130903052;
			
			public const int abc_list_menu_item_checkbox = 2130903053;
			
			public const int abc_list_menu_item_icon = 2130903054;
			
			public const int abc_list_menu_item_layout = 2130903055;
			
			public const int abc_list_menu_item_radio = 2130903056;
			
			public const int abc_popup_menu_header_item_layout = 2130903057;
			
			public const int abc_popup_menu_item_layout = 2130903058;
			
			public const int abc_screen_content_include = 2130903059;
			
			public const int abc_screen_simple = 2130903060;
			
			public const int abc_screen_simple_overlay_action_mode = 2130903061;
			
			public const int abc_screen_toolbar = 2130903062;
			
			public const int abc_search_dropdown_item_icons_2line = 2130903063;
			
			public const int abc_search_view = 2130903064;
			
			public const int abc_select_dialog_material = 2130903065;
			
			public const int AdvanceSettingsScreen = 2130903066;
			
			public const int AppInfoScreen = 2130903067;
			
			public const int BatteryStatusScreen = 2130903068;
			
			public const int ContactUsScreen = 2130903069;
			
			public const int CustomerInfo = 2130903070;
			
			public const int CustomerInfoSingleText = 2130903071;
			
			public const int CustomPopup = 2130903072;
			
			public const int design_bottom_navigation_item = 2130903073;
			
			public const int design_bottom_sheet_dialog = 2130903074;
			
			public const int design_layout_snackbar = 2130903075;
			
			public const int design_layout_snackbar_include = 2130903076;
			
			public const int design_layout_tab_icon = 2130903077;
			
			public const int design_layout_tab_text = 2130903078;
			
			public const int design_menu_item_action_area = 2130903079;
			
			public const int design_navigation_item = 2130903080;
			
			public const int design_navigation_item_header = 2130903081;
			
			public const int design_navigation_item_separator = 2130903082;
			
			public const int design_navigation_item_subheader = 2130903083;
			
			public const int design_navigation_menu = 2130903084;
			
			public const int design_navigation_menu_item = 2130903085;
			
			public const int design_text_input_password_icon = 2130903086;
			
			public const int DeveloperSettings = 2130903087;
			
			public const int EndofLifePopupLayout = 2130903088;
			
			public const int ExportSucessful = 2130903089;
			
			public const int FontDemoScreen = 2130903090;
			
			public const int HelpScreen = 2130903091;
			
			public const int HomeScreen = 2130903092;
			
			public const int LanguageSelectScreen = 2130903093;
			
			public const int LegalScreen = 2130903094;
			
			public const int ListItemWithDeveloperSettings = 2130903095;
			
			public const int ListItemWithLanguageSelect = 2130903096;
			
			public const int ListItemWithNumbers = 2130903097;
			
			public const int ListItemWithProgramSelect = 2130903098;
			
			public const int ListItemWithSingleText = 2130903099;
			
			public const int ListItemWithSoundBalance = 2130903100;
			
			public const int ListItemWithTinnitusSelection = 2130903101;
			
			public const int ListItemWithToggle = 2130903102;
			
			public const int ListItemWithTwoText = 2130903103;
			
			public const int LockScreen = 2130903104;
			
			public const int MoreScreen = 2130903105;
			
			public const int mr_chooser_dialog = 2130903106;
			
			public const int mr_chooser_list_item = 2130903107;
			
			public const int mr_controller_material_dialog_b = 2130903108;
			
			public const int mr_controller_volume_item = 2130903109;
			
			public const int mr_playback_control = 2130903110;
			
			public const int mr_volume_control = 2130903111;
			
			public const int notification_action = 2130903112;
			
			public const int notification_action_tombstone = 2130903113;
			
			public const int notification_media_action = 2130903114;
			
			public const int notification_media_cancel_action = 2130903115;
			
			public const int notification_template_big_media = 2130903116;
			
			public const int notification_template_big_media_custom = 2130903117;
			
			public const int notification_template_big_media_narrow = 2130903118;
			
			public const int notification_template_big_media_narrow_custom = 2130903119;
			
			public const int notification_template_custom_big = 2130903120;
			
			public const int notification_template_icon_group = 2130903121;
			
			public const int notification_template_lines_media = 2130903122;
			
			public const int notification_template_media = 2130903123;
			
			public const int notification_template_media_custom = 2130903124;
			
			public const int notification_template_part_chronometer = 2130903125;
			
			public const int notification_template_part_time = 2130903126;
			
			public const int ProgramSelectScreen = 2130903127;
			
			public const int ProgressDialog = 2130903128;
			
			public const int QRVerificationFailureScreen = 2130903129;
			
			public const int SectionedListFooter = 2130903130;
			
			public const int SectionedListSeparator = 2130903131;
			
			public const int select_dialog_item_material = 2130903132;
			
			public const int select_dialog_multichoice_material = 2130903133;
			
			public const int select_dialog_singlechoice_material = 2130903134;
			
			public const int SetupBrandSelection = 2130903135;
			
			public const int SetupFinish = 2130903136;
			
			public const int SetupMF = 2130903137;
			
			public const int SetupProgramNumber = 2130903138;
			
			public const int SetupProgramUsage = 2130903139;
			
			public const int SetupSoundTest = 2130903140;
			
			public const int SetupTinnitusMasker = 2130903141;
			
			public const int SetupTinnitusProgramNumber = 2130903142;
			
			public const int SetupWelcome = 2130903143;
			
			public const int SoundBalanceAlert = 2130903144;
			
			public const int SoundLevelAlert = 2130903145;
			
			public const int SoundLevelDialog = 2130903146;
			
			public const int SoundSettingsScreen = 2130903147;
			
			public const int SpatialConfigurator = 2130903148;
			
			public const int SplashScreen = 2130903149;
			
			public const int support_simple_spinner_dropdown_item = 2130903150;
			
			public const int ToolbarLayout = 2130903151;
			
			public const int tooltip = 2130903152;
			
			public const int WelcomeScreen = 2130903153;
			
			public const int Widget = 2130903154;
			
			public const int widget_layout = 2130903155;
			
			public const int ZxingOverlay = 2130903156;
			
			public const int zxingscanneractivitylayout = 2130903157;
			
			public const int zxingscannerfragmentlayout = 2130903158;
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
	}
}
#pragma warning restore 1591
