namespace com.siemens.hearing.arc.androidapp
{
	public partial class Resource {
		
		public partial class Dimension {
			
			public const int BatteryBeepTextPadding = 2131230994;
			
			public const int HelpScreensPadding = 2131230900;
			
			public const int SetupScreenPaddingTop = 2131230899;
			
			public const int SpatialButton_AutoHeight = 2131230975;
			
			public const int SpatialButton_AutoWidth = 2131230976;
			
			public const int SpatialButton_BottomHeight = 2131230981;
			
			public const int SpatialButton_BottomWidth = 2131230982;
			
			public const int SpatialButton_CenterHeight = 2131230973;
			
			public const int SpatialButton_CenterWidth = 2131230974;
			
			public const int SpatialButton_LeftHeight = 2131230977;
			
			public const int SpatialButton_LeftWidth = 2131230978;
			
			public const int SpatialButton_RightHeight = 2131230979;
			
			public const int SpatialButton_RightWidth = 2131230980;
			
			public const int SpatialButton_TopHeight = 2131230971;
			
			public const int SpatialButton_TopWidth = 2131230972;
			
			public const int SpatialControlsMarginRight = 2131230987;
			
			public const int Spatialbutton_PaddingBottom = 2131230967;
			
			public const int Spatialbutton_PaddingLeft = 2131230968;
			
			public const int Spatialbutton_PaddingRight = 2131230969;
			
			public const int Spatialbutton_groupPaddingTop = 2131230970;
			
			public const int WebContentPadding = 2131230897;
			
			public const int WebContentPaddingTop = 2131230898;
			
			public const int abc_action_bar_content_inset_material = 2131230747;
			
			public const int abc_action_bar_content_inset_with_nav = 2131230748;
			
			public const int abc_action_bar_default_height_material = 2131230736;
			
			public const int abc_action_bar_default_padding_end_material = 2131230749;
			
			public const int abc_action_bar_default_padding_start_material = 2131230750;
			
			public const int abc_action_bar_elevation_material = 2131230752;
			
			public const int abc_action_bar_icon_vertical_padding_material = 2131230753;
			
			public const int abc_action_bar_overflow_padding_end_material = 2131230754;
			
			public const int abc_action_bar_overflow_padding_start_material = 2131230755;
			
			public const int abc_action_bar_progress_bar_size = 2131230737;
			
			public const int abc_action_bar_stacked_max_height = 2131230756;
			
			public const int abc_action_bar_stacked_tab_max_width = 2131230757;
			
			public const int abc_action_bar_subtitle_bottom_margin_material = 2131230758;
			
			public const int abc_action_bar_subtitle_top_margin_material = 2131230759;
			
			public const int abc_action_button_min_height_material = 2131230760;
			
			public const int abc_action_button_min_width_material = 2131230761;
			
			public const int abc_action_button_min_width_overflow_material = 2131230762;
			
			public const int abc_alert_dialog_button_bar_height = 2131230735;
			
			public const int abc_button_inset_horizontal_material = 2131230763;
			
			public const int abc_button_inset_vertical_material = 2131230764;
			
			public const int abc_button_padding_horizontal_material = 2131230765;
			
			public const int abc_button_padding_vertical_material = 2131230766;
			
			public const int abc_cascading_menus_min_smallest_width = 2131230767;
			
			public const int abc_config_prefDialogWidth = 2131230740;
			
			public const int abc_control_corner_material = 2131230768;
			
			public const int abc_control_inset_material = 2131230769;
			
			public const int abc_control_padding_material = 2131230770;
			
			public const int abc_dialog_fixed_height_major = 2131230741;
			
			public const int abc_dialog_fixed_height_minor = 2131230742;
			
			public const int abc_dialog_fixed_width_major = 2131230743;
			
			public const int abc_dialog_fixed_width_minor = 2131230744;
			
			public const int abc_dialog_list_padding_bottom_no_buttons = 2131230771;
			
			public const int abc_dialog_list_padding_top_no_title = 2131230772;
			
			public const int abc_dialog_min_width_major = 2131230745;
			
			public const int abc_dialog_min_width_minor = 2131230746;
			
			public const int abc_dialog_padding_material = 2131230773;
			
			public const int abc_dialog_padding_top_material = 2131230774;
			
			public const int abc_dialog_title_divider_material = 2131230775;
			
			public const int abc_disabled_alpha_material_dark = 2131230776;
			
			public const int abc_disabled_alpha_material_light = 2131230777;
			
			public const int abc_dropdownitem_icon_width = 2131230778;
			
			public const int abc_dropdownitem_text_padding_left = 2131230779;
			
			public const int abc_dropdownitem_text_padding_right = 2131230780;
			
			public const int abc_edit_text_inset_bottom_material = 2131230781;
			
			public const int abc_edit_text_inset_horizontal_material = 2131230782;
			
			public const int abc_edit_text_inset_top_material = 2131230783;
			
			public const int abc_floating_window_z = 2131230784;
			
			public const int abc_list_item_padding_horizontal_material = 2131230785;
			
			public const int abc_panel_menu_list_width = 2131230786;
			
			public const int abc_progress_bar_height_material = 2131230787;
			
			public const int abc_search_view_preferred_height = 2131230788;
			
			public const int abc_search_view_preferred_width = 2131230789;
			
			public const int abc_seekbar_track_background_height_material = 2131230790;
			
			public const int abc_seekbar_track_progress_height_material = 2131230791;
			
			public const int abc_select_dialog_padding_start_material = 2131230792;
			
			public const int abc_switch_padding = 2131230751;
			
			public const int abc_text_size_body_1_material = 2131230793;
			
			public const int abc_text_size_body_2_material = 2131230794;
			
			public const int abc_text_size_button_material = 2131230795;
			
			public const int abc_text_size_caption_material = 2131230796;
			
			public const int abc_text_size_display_1_material = 2131230797;
			
			public const int abc_text_size_display_2_material = 2131230798;
			
			public const int abc_text_size_display_3_material = 2131230799;
			
			public const int abc_text_size_display_4_material = 2131230800;
			
			public const int abc_text_size_headline_material = 2131230801;
			
			public const int abc_text_size_large_material = 2131230802;
			
			public const int abc_text_size_medium_material = 2131230803;
			
			public const int abc_text_size_menu_header_material = 2131230804;
			
			public const int abc_text_size_menu_material = 2131230805;
			
			public const int abc_text_size_small_material = 2131230806;
			
			public const int abc_text_size_subhead_material = 2131230807;
			
			public const int abc_text_size_subtitle_material_toolbar = 2131230738;
			
			public const int abc_text_size_title_material = 2131230808;
			
			public const int abc_text_size_title_material_toolbar = 2131230739;
			
			public const int advanceSettings_marginBottm = 2131230992;
			
			public const int advanceSettings_marginTop = 2131230991;
			
			public const int advanceSettings_paddingBottom = 2131230990;
			
			public const int advanceSettings_paddingTop = 2131230989;
			
			public const int alertSeekbarPaddingLeft = 2131230962;
			
			public const int alertSeekbarPaddingRight = 2131230963;
			
			public const int alertVolumeSliderIconHeight = 2131230912;
			
			public const int alertVolumeSliderIconWidth = 2131230913;
			
			public const int bottomMenuIconHeight = 2131230914;
			
			public const int bottomMenuIconWidth = 2131230915;
			
			public const int buttonHeight = 2131230901;
			
			public const int cardview_compat_inset_shadow = 2131230732;
			
			public const int cardview_default_elevation = 2131230733;
			
			public const int cardview_default_radius = 2131230734;
			
			public const int checkIconHeight = 2131230904;
			
			public const int checkIconWidth = 2131230905;
			
			public const int chooselayout_textbox = 2131230934;
			
			public const int circularButtonDiameter = 2131230993;
			
			public const int compat_button_inset_horizontal_material = 2131230868;
			
			public const int compat_button_inset_vertical_material = 2131230869;
			
			public const int compat_button_padding_horizontal_material = 2131230870;
			
			public const int compat_button_padding_vertical_material = 2131230871;
			
			public const int compat_control_corner_material = 2131230872;
			
			public const int design_appbar_elevation = 2131230834;
			
			public const int design_bottom_navigation_active_item_max_width = 2131230835;
			
			public const int design_bottom_navigation_active_text_size = 2131230836;
			
			public const int design_bottom_navigation_elevation = 2131230837;
			
			public const int design_bottom_navigation_height = 2131230838;
			
			public const int design_bottom_navigation_item_max_width = 2131230839;
			
			public const int design_bottom_navigation_item_min_width = 2131230840;
			
			public const int design_bottom_navigation_margin = 2131230841;
			
			public const int design_bottom_navigation_shadow_height = 2131230842;
			
			public const int design_bottom_navigation_text_size = 2131230843;
			
			public const int design_bottom_sheet_modal_elevation = 2131230844;
			
			public const int design_bottom_sheet_peek_height_min = 2131230845;
			
			public const int design_fab_border_width = 2131230846;
			
			public const int design_fab_elevation = 2131230847;
			
			public const int design_fab_image_size = 2131230848;
			
			public const int design_fab_size_mini = 2131230849;
			
			public const int design_fab_size_normal = 2131230850;
			
			public const int design_fab_translation_z_pressed = 2131230851;
			
			public const int design_navigation_elevation = 2131230852;
			
			public const int design_navigation_icon_padding = 2131230853;
			
			public const int design_navigation_icon_size = 2131230854;
			
			public const int design_navigation_max_width = 2131230826;
			
			public const int design_navigation_padding_bottom = 2131230855;
			
			public const int design_navigation_separator_vertical_padding = 2131230856;
			
			public const int design_snackbar_action_inline_max_width = 2131230827;
			
			public const int design_snackbar_background_corner_radius = 2131230828;
			
			public const int design_snackbar_elevation = 2131230857;
			
			public const int design_snackbar_extra_spacing_horizontal = 2131230829;
			
			public const int design_snackbar_max_width = 2131230830;
			
			public const int design_snackbar_min_width = 2131230831;
			
			public const int design_snackbar_padding_horizontal = 2131230858;
			
			public const int design_snackbar_padding_vertical = 2131230859;
			
			public const int design_snackbar_padding_vertical_2lines = 2131230832;
			
			public const int design_snackbar_text_size = 2131230860;
			
			public const int design_tab_max_width = 2131230861;
			
			public const int design_tab_scrollable_min_width = 2131230833;
			
			public const int design_tab_text_size = 2131230862;
			
			public const int design_tab_text_size_2line = 2131230863;
			
			public const int dimen_textsize_headline = 2131230945;
			
			public const int disabled_alpha_material_dark = 2131230809;
			
			public const int disabled_alpha_material_light = 2131230810;
			
			public const int fastscroll_default_thickness = 2131230720;
			
			public const int fastscroll_margin = 2131230721;
			
			public const int fastscroll_minimum_range = 2131230722;
			
			public const int highlight_alpha_material_colored = 2131230811;
			
			public const int highlight_alpha_material_dark = 2131230812;
			
			public const int highlight_alpha_material_light = 2131230813;
			
			public const int hint_alpha_material_dark = 2131230814;
			
			public const int hint_alpha_material_light = 2131230815;
			
			public const int hint_pressed_alpha_material_dark = 2131230816;
			
			public const int hint_pressed_alpha_material_light = 2131230817;
			
			public const int homeScreenProgramSelectIconHeight = 2131230916;
			
			public const int homeScreenProgramSelectIconWidth = 2131230917;
			
			public const int homeScreenSeekbarPaddingLeft = 2131230960;
			
			public const int homeScreenSeekbarPaddingRight = 2131230961;
			
			public const int home_paddingBottom = 2131230885;
			
			public const int home_paddingLeft = 2131230886;
			
			public const int home_paddingRight = 2131230887;
			
			public const int home_paddingTop = 2131230884;
			
			public const int image_dimension = 2131230998;
			
			public const int intellilookicon_height = 2131230983;
			
			public const int intellilookicon_width = 2131230984;
			
			public const int item_touch_helper_max_drag_scroll_per_frame = 2131230723;
			
			public const int item_touch_helper_swipe_escape_max_velocity = 2131230724;
			
			public const int item_touch_helper_swipe_escape_velocity = 2131230725;
			
			public const int listViewHeight = 2131230964;
			
			public const int listViewScreen = 2131231002;
			
			public const int marginTop_box = 2131230930;
			
			public const int marginTop_box_setup02 = 2131230931;
			
			public const int marginTop_small = 2131230932;
			
			public const int margin_small = 2131230996;
			
			public const int mediumImageHeight = 2131230906;
			
			public const int mediumImageWidth = 2131230907;
			
			public const int minitek_setup = 2131230928;
			
			public const int minitek_smallsize = 2131230933;
			
			public const int more_paddingBottom = 2131230891;
			
			public const int more_paddingBottom2 = 2131230893;
			
			public const int more_paddingLeft = 2131230888;
			
			public const int more_paddingRight = 2131230889;
			
			public const int more_paddingTop = 2131230890;
			
			public const int more_paddingTop2 = 2131230892;
			
			public const int mr_controller_volume_group_list_item_height = 2131230726;
			
			public const int mr_controller_volume_group_list_item_icon_size = 2131230727;
			
			public const int mr_controller_volume_group_list_max_height = 2131230728;
			
			public const int mr_controller_volume_group_list_padding_top = 2131230731;
			
			public const int mr_dialog_fixed_width_major = 2131230729;
			
			public const int mr_dialog_fixed_width_minor = 2131230730;
			
			public const int notification_action_icon_size = 2131230873;
			
			public const int notification_action_text_size = 2131230874;
			
			public const int notification_big_circle_margin = 2131230875;
			
			public const int notification_content_margin_start = 2131230865;
			
			public const int notification_large_icon_height = 2131230876;
			
			public const int notification_large_icon_width = 2131230877;
			
			public const int notification_main_column_padding_top = 2131230866;
			
			public const int notification_media_narrow_margin = 2131230867;
			
			public const int notification_right_icon_size = 2131230878;
			
			public const int notification_right_side_padding_top = 2131230864;
			
			public const int notification_small_icon_background_padding = 2131230879;
			
			public const int notification_small_icon_size_as_large = 2131230880;
			
			public const int notification_subtext_size = 2131230881;
			
			public const int notification_top_pad = 2131230882;
			
			public const int notification_top_pad_large_text = 2131230883;
			
			public const int padding_large = 2131230997;
			
			public const int padding_normal = 2131230995;
			
			public const int pageHeaderHeight = 2131230965;
			
			public const int programSelectIconHeight = 2131230918;
			
			public const int programSelectIconWidth = 2131230919;
			
			public const int seekBarMaxHeight = 2131230956;
			
			public const int seekBarMinHeight = 2131230955;
			
			public const int setup2_box = 2131230929;
			
			public const int setupScreensPadding = 2131230896;
			
			public const int setup_button_mariginTop = 2131231001;
			
			public const int soundBalancePaddingLeft = 2131230957;
			
			public const int soundBalancePaddingRight = 2131230958;
			
			public const int spaceBetweenUpAndHome = 2131230894;
			
			public const int spaceBetweenUpAndTitle = 2131230895;
			
			public const int spatialController_padding = 2131230986;
			
			public const int spatial_controllers_corner_radius = 2131230988;
			
			public const int spatial_text_width = 2131230985;
			
			public const int spatialbutton_PaddingTop = 2131230966;
			
			public const int textSize_alertText = 2131230952;
			
			public const int textSize_alertTitle = 2131230951;
			
			public const int textSize_button = 2131230938;
			
			public const int textSize_buttonBoldInPx = 2131230948;
			
			public const int textSize_buttonInPx = 2131230947;
			
			public const int textSize_buttonLarge = 2131230944;
			
			public const int textSize_buttonMedium = 2131230943;
			
			public const int textSize_buttonSmall = 2131230942;
			
			public const int textSize_footer = 2131230953;
			
			public const int textSize_header = 2131230954;
			
			public const int textSize_label = 2131230937;
			
			public const int textSize_labelInPx = 2131230946;
			
			public const int textSize_listItem = 2131230939;
			
			public const int textSize_listItemInPx = 2131230949;
			
			public const int textSize_sb_value = 2131230940;
			
			public const int textSize_title = 2131230941;
			
			public const int textSize_titleInPx = 2131230950;
			
			public const int textSize_toolbartitle = 2131230936;
			
			public const int textbox_setup = 2131230927;
			
			public const int textsize_headline = 2131230999;
			
			public const int textsize_normal = 2131231000;
			
			public const int textsize_setup = 2131230926;
			
			public const int textsize_widget_title = 2131230925;
			
			public const int thumbOffsetValue = 2131230959;
			
			public const int tinitusSliderIconHeight = 2131230908;
			
			public const int tinitusSliderIconWidth = 2131230909;
			
			public const int toggleButtonText = 2131230935;
			
			public const int tooltip_corner_radius = 2131230818;
			
			public const int tooltip_horizontal_padding = 2131230819;
			
			public const int tooltip_margin = 2131230820;
			
			public const int tooltip_precise_anchor_extra_offset = 2131230821;
			
			public const int tooltip_precise_anchor_threshold = 2131230822;
			
			public const int tooltip_vertical_padding = 2131230823;
			
			public const int tooltip_y_offset_non_touch = 2131230824;
			
			public const int tooltip_y_offset_touch = 2131230825;
			
			public const int volumeSliderIconHeight = 2131230910;
			
			public const int volumeSliderIconWidth = 2131230911;
			
			public const int widgetButtonHeight = 2131230920;
			
			public const int widgetButtonWidth = 2131230921;
			
			public const int widgetVolumeBarHeight = 2131230902;
			
			public const int widgetVolumeBarWidth = 2131230903;
			
			public const int widget_defaultHeight = 2131230924;
			
			public const int widget_minHeight = 2131230922;
			
			public const int widget_minWidth = 2131230923;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
	}
}
