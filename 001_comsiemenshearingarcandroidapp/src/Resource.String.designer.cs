#pragma warning disable 1591

namespace com.siemens.hearing.arc.androidapp {
	
	
	public partial class Resource {
		
		public partial class String {
			
			public const int Answer_10 = 2131362075;
			
			public const int Answer_11 = 2131362077;
			
			public const int Answer_12 = 2131362079;
			
			public const int Answer_13 = 2131362081;
			
			public const int Answer_14 = 2131362083;
			
			public const int Answer_15 = 2131362085;
			
			public const int Answer_1_1 = 2131362053;
			
			public const int Answer_1_2 = 2131362054;
			
			public const int Answer_1_3 = 2131362055;
			
			public const int Answer_2 = 2131362057;
			
			public const int Answer_2_AnM = 2131362059;
			
			public const int Answer_3 = 2131362061;
			
			public const int Answer_4 = 2131362063;
			
			public const int Answer_5 = 2131362065;
			
			public const int Answer_6 = 2131362067;
			
			public const int Answer_7 = 2131362069;
			
			public const int Answer_8 = 2131362071;
			
			public const int Answer_9 = 2131362073;
			
			public const int BatteryBeepStatus1 = 2131361963;
			
			public const int BatteryBeepStatus2 = 2131361962;
			
			public const int BatteryBeepStatus3 = 2131361961;
			
			public const int BatteryStatus = 2131361956;
			
			public const int BatteryStatusDescription = 2131361960;
			
			public const int CheckBatteryButton = 2131361959;
			
			public const int Control_Signals_Heading = 2131362047;
			
			public const int Control_Signals_text1 = 2131362048;
			
			public const int CopyRight_title = 2131362089;
			
			public const int CorporateInfo_title = 2131362093;
			
			public const int DataPrivacyProtection_heading = 2131362270;
			
			public const int DataPrivacyProtection_text = 2131362271;
			
			public const int Device_Compatibility_Heading = 2131362045;
			
			public const int Device_Compatibility_Text1 = 2131362046;
			
			public const int DutiesOfTheUser_heading = 2131362241;
			
			public const int DutiesOfTheUser_text1 = 2131362242;
			
			public const int DutiesOfTheUser_text1_1 = 2131362243;
			
			public const int DutiesOfTheUser_text1_2 = 2131362244;
			
			public const int DutiesOfTheUser_text1_3 = 2131362245;
			
			public const int DutiesOfTheUser_text1_4 = 2131362246;
			
			public const int DutiesOfTheUser_text1_5 = 2131362247;
			
			public const int DutiesOfTheUser_text1_6 = 2131362248;
			
			public const int DutiesOfTheUser_text2 = 2131362250;
			
			public const int DutiesOfTheUser_text3 = 2131362249;
			
			public const int EoL_AppNotFoundMessage = 2131362465;
			
			public const int EoL_AppNotFoundTitle = 2131362464;
			
			public const int EoL_DownloadInstallTitle = 2131362457;
			
			public const int EoL_ExportFailed = 2131362463;
			
			public const int EoL_ExportFailedTitle = 2131362462;
			
			public const int EoL_ExportSuccessfulTitle = 2131362459;
			
			public const int EoL_RedirectTitle = 2131362461;
			
			public const int EoL_RemindLaterTitle = 2131362458;
			
			public const int EoL_SuccessfullyExported = 2131362460;
			
			public const int ExportControls_heading = 2131362260;
			
			public const int ExportControls_text1 = 2131362261;
			
			public const int ExportControls_text2 = 2131362262;
			
			public const int ExportControls_text2_1 = 2131362263;
			
			public const int ExportControls_text2_2 = 2131362264;
			
			public const int ExportControls_text2_3 = 2131362265;
			
			public const int ExportControls_text2_6 = 2131362266;
			
			public const int ExportControls_text3 = 2131362267;
			
			public const int ExportControls_text4 = 2131362268;
			
			public const int ExportControls_text5 = 2131362269;
			
			public const int FAQ_notapplicable_text = 2131362086;
			
			public const int FAQ_notapplicable_text_SubBrand1 = 2131362087;
			
			public const int FAQ_notapplicable_text_SubBrand2 = 2131362088;
			
			public const int Hyperlinks_heading = 2131362251;
			
			public const int Hyperlinks_text1 = 2131362252;
			
			public const int IntellectualProperty_heading = 2131362237;
			
			public const int IntellectualProperty_text1 = 2131362238;
			
			public const int IntellectualProperty_text2 = 2131362239;
			
			public const int IntellectualProperty_text3 = 2131362240;
			
			public const int Intended_Use_Heading = 2131362036;
			
			public const int Intended_Use_text1 = 2131362037;
			
			public const int Intended_Use_text2 = 2131362038;
			
			public const int Intended_Use_text3 = 2131362039;
			
			public const int Intended_Use_text4 = 2131362044;
			
			public const int LeftBatteryButton = 2131361957;
			
			public const int LegalManufacturer_title = 2131362106;
			
			public const int LiabilityForDefects_heading = 2131362253;
			
			public const int LiabilityForDefects_text1 = 2131362254;
			
			public const int LiabilityForDefects_text2 = 2131362255;
			
			public const int Listening_Situation_ListItem = 2131362041;
			
			public const int MED_Apache20_link = 2131362362;
			
			public const int MED_Apache20_text_1 = 2131362358;
			
			public const int MED_Apache20_text_2 = 2131362359;
			
			public const int MED_Apache20_text_3 = 2131362360;
			
			public const int MED_Apache20_text_4 = 2131362361;
			
			public const int MED_Apache20_text_5 = 2131362363;
			
			public const int MED_Apache20_text_6 = 2131362364;
			
			public const int MED_DataPrivacyProtection_heading = 2131362351;
			
			public const int MED_DataPrivacyProtection_text = 2131362352;
			
			public const int MED_DutiesOfTheUser_heading = 2131362324;
			
			public const int MED_DutiesOfTheUser_text1 = 2131362325;
			
			public const int MED_DutiesOfTheUser_text1_1 = 2131362326;
			
			public const int MED_DutiesOfTheUser_text1_2 = 2131362327;
			
			public const int MED_DutiesOfTheUser_text1_3 = 2131362328;
			
			public const int MED_DutiesOfTheUser_text1_4 = 2131362329;
			
			public const int MED_DutiesOfTheUser_text1_5 = 2131362330;
			
			public const int MED_DutiesOfTheUser_text1_6 = 2131362331;
			
			public const int MED_DutiesOfTheUser_text2 = 2131362332;
			
			public const int MED_ExportControls_heading = 2131362342;
			
			public const int MED_ExportControls_text1 = 2131362343;
			
			public const int MED_ExportControls_text2 = 2131362344;
			
			public const int MED_ExportControls_text2_1 = 2131362345;
			
			public const int MED_ExportControls_text2_2 = 2131362346;
			
			public const int MED_ExportControls_text2_3 = 2131362347;
			
			public const int MED_ExportControls_text2_4 = 2131362348;
			
			public const int MED_ExportControls_text2_5 = 2131362349;
			
			public const int MED_ExportControls_text3 = 2131362350;
			
			public const int MED_Hyperlinks_heading = 2131362333;
			
			public const int MED_Hyperlinks_text1 = 2131362334;
			
			public const int MED_Indication_heading = 2131362050;
			
			public const int MED_Indication_text = 2131362051;
			
			public const int MED_IntellectualProperty_heading = 2131362320;
			
			public const int MED_IntellectualProperty_text1 = 2131362321;
			
			public const int MED_IntellectualProperty_text2 = 2131362322;
			
			public const int MED_IntellectualProperty_text3 = 2131362323;
			
			public const int MED_Intended_Use_text = 2131362049;
			
			public const int MED_LiabilityForDefects_heading = 2131362335;
			
			public const int MED_LiabilityForDefects_text1 = 2131362336;
			
			public const int MED_LiabilityForDefects_text2 = 2131362337;
			
			public const int MED_OtherLiability_heading = 2131362338;
			
			public const int MED_OtherLiability_text1 = 2131362339;
			
			public const int MED_OtherLiability_text2 = 2131362340;
			
			public const int MED_OtherLiability_text3 = 2131362341;
			
			public const int MED_PrivacyAbout_heading = 2131362369;
			
			public const int MED_PrivacyAbout_text = 2131362370;
			
			public const int MED_PrivacyData_heading = 2131362387;
			
			public const int MED_PrivacyData_text1 = 2131362388;
			
			public const int MED_PrivacyData_text2 = 2131362389;
			
			public const int MED_PrivacyData_text2_1 = 2131362390;
			
			public const int MED_PrivacyData_text2_10 = 2131362399;
			
			public const int MED_PrivacyData_text2_11 = 2131362400;
			
			public const int MED_PrivacyData_text2_12 = 2131362401;
			
			public const int MED_PrivacyData_text2_2 = 2131362391;
			
			public const int MED_PrivacyData_text2_3 = 2131362392;
			
			public const int MED_PrivacyData_text2_4 = 2131362393;
			
			public const int MED_PrivacyData_text2_5 = 2131362394;
			
			public const int MED_PrivacyData_text2_6 = 2131362395;
			
			public const int MED_PrivacyData_text2_7 = 2131362396;
			
			public const int MED_PrivacyData_text2_8 = 2131362397;
			
			public const int MED_PrivacyData_text2_9 = 2131362398;
			
			public const int MED_PrivacyLinks_heading = 2131362436;
			
			public const int MED_PrivacyLinks_text = 2131362437;
			
			public const int MED_PrivacyPolicy_title = 2131362365;
			
			public const int MED_PrivacyProtection_heading = 2131362366;
			
			public const int MED_PrivacyProtection_text1 = 2131362367;
			
			public const int MED_PrivacyProtection_text2 = 2131362368;
			
			public const int MED_PrivacyPurposeContact_heading = 2131362404;
			
			public const int MED_PrivacyPurposeContact_text1 = 2131362405;
			
			public const int MED_PrivacyPurposeContact_text2 = 2131362406;
			
			public const int MED_PrivacyPurposeContact_text3 = 2131362407;
			
			public const int MED_PrivacyPurposeContact_text4 = 2131362408;
			
			public const int MED_PrivacyPurposeContact_text5 = 2131362409;
			
			public const int MED_PrivacyPurposeContact_text6 = 2131362410;
			
			public const int MED_PrivacyPurposeMonitoring_heading = 2131362411;
			
			public const int MED_PrivacyPurposeMonitoring_link1 = 2131362413;
			
			public const int MED_PrivacyPurposeMonitoring_link2 = 2131362414;
			
			public const int MED_PrivacyPurposeMonitoring_text1 = 2131362412;
			
			public const int MED_PrivacyPurposeMonitoring_text2 = 2131362415;
			
			public const int MED_PrivacyPurposeMonitoring_text3 = 2131362416;
			
			public const int MED_PrivacyPurposeMonitoring_text4 = 2131362417;
			
			public const int MED_PrivacyPurposeMonitoring_text5 = 2131362418;
			
			public const int MED_PrivacyPurposeUpdates_heading = 2131362419;
			
			public const int MED_PrivacyPurposeUpdates_text1 = 2131362420;
			
			public const int MED_PrivacyPurposeUpdates_text2 = 2131362421;
			
			public const int MED_PrivacyPurposeUpdates_text3 = 2131362422;
			
			public const int MED_PrivacyPurposeUpdates_text4 = 2131362423;
			
			public const int MED_PrivacyPurposeUpdates_text5 = 2131362424;
			
			public const int MED_PrivacyPurposeUpdates_text6 = 2131362425;
			
			public const int MED_PrivacyPurpose_heading = 2131362402;
			
			public const int MED_PrivacyPurpose_text = 2131362403;
			
			public const int MED_PrivacyReceiver_heading = 2131362426;
			
			public const int MED_PrivacyReceiver_text1 = 2131362427;
			
			public const int MED_PrivacyReceiver_text2 = 2131362428;
			
			public const int MED_PrivacyResponsibility_heading = 2131362371;
			
			public const int MED_PrivacyResponsibility_link1 = 2131362378;
			
			public const int MED_PrivacyResponsibility_link2 = 2131362380;
			
			public const int MED_PrivacyResponsibility_text1_1 = 2131362372;
			
			public const int MED_PrivacyResponsibility_text1_2 = 2131362373;
			
			public const int MED_PrivacyResponsibility_text1_3 = 2131362374;
			
			public const int MED_PrivacyResponsibility_text1_4 = 2131362375;
			
			public const int MED_PrivacyResponsibility_text1_5 = 2131362376;
			
			public const int MED_PrivacyResponsibility_text1_6 = 2131362377;
			
			public const int MED_PrivacyResponsibility_text1_7 = 2131362379;
			
			public const int MED_PrivacyResponsibility_text2_1 = 2131362381;
			
			public const int MED_PrivacyResponsibility_text2_2 = 2131362382;
			
			public const int MED_PrivacyResponsibility_text2_3 = 2131362383;
			
			public const int MED_PrivacyResponsibility_text2_4 = 2131362384;
			
			public const int MED_PrivacyResponsibility_text2_5 = 2131362385;
			
			public const int MED_PrivacyResponsibility_text2_6 = 2131362386;
			
			public const int MED_PrivacyRights_heading = 2131362438;
			
			public const int MED_PrivacyRights_text1 = 2131362439;
			
			public const int MED_PrivacyRights_text2_1 = 2131362440;
			
			public const int MED_PrivacyRights_text2_2 = 2131362441;
			
			public const int MED_PrivacyRights_text3_1 = 2131362442;
			
			public const int MED_PrivacyRights_text3_2 = 2131362443;
			
			public const int MED_PrivacyRights_text4_1 = 2131362444;
			
			public const int MED_PrivacyRights_text4_2 = 2131362445;
			
			public const int MED_PrivacyRights_text5_1 = 2131362446;
			
			public const int MED_PrivacyRights_text5_2 = 2131362447;
			
			public const int MED_PrivacyRights_text6_1 = 2131362448;
			
			public const int MED_PrivacyRights_text6_2 = 2131362449;
			
			public const int MED_PrivacyRights_text7_1 = 2131362450;
			
			public const int MED_PrivacyRights_text7_2 = 2131362451;
			
			public const int MED_PrivacyRights_text8 = 2131362452;
			
			public const int MED_PrivacyRights_text9 = 2131362453;
			
			public const int MED_PrivacySecurity_heading = 2131362434;
			
			public const int MED_PrivacySecurity_text = 2131362435;
			
			public const int MED_PrivacyStorage_heading = 2131362429;
			
			public const int MED_PrivacyStorage_text1 = 2131362430;
			
			public const int MED_PrivacyStorage_text2 = 2131362431;
			
			public const int MED_PrivacyStorage_text3 = 2131362432;
			
			public const int MED_PrivacyStorage_text4 = 2131362433;
			
			public const int MED_PrivacyVersion_heading = 2131362454;
			
			public const int MED_PrivacyVersion_text1 = 2131362455;
			
			public const int MED_PrivacyVersion_text2 = 2131362456;
			
			public const int MED_RegistrationPassword_heading = 2131362312;
			
			public const int MED_RegistrationPassword_text1 = 2131362313;
			
			public const int MED_RightsOfUse_heading = 2131362314;
			
			public const int MED_RightsOfUse_text1 = 2131362315;
			
			public const int MED_RightsOfUse_text2 = 2131362316;
			
			public const int MED_RightsOfUse_text3 = 2131362317;
			
			public const int MED_RightsOfUse_text4 = 2131362318;
			
			public const int MED_RightsOfUse_text5 = 2131362319;
			
			public const int MED_Scope_heading = 2131362306;
			
			public const int MED_Scope_text1 = 2131362307;
			
			public const int MED_Scope_text2 = 2131362308;
			
			public const int MED_Services_heading = 2131362309;
			
			public const int MED_Services_text1 = 2131362310;
			
			public const int MED_Services_text2 = 2131362311;
			
			public const int MED_SupplementaryAgreements_heading = 2131362353;
			
			public const int MED_SupplementaryAgreements_text1 = 2131362354;
			
			public const int MED_SupplementaryAgreements_text2 = 2131362355;
			
			public const int MED_SupplementaryAgreements_text3 = 2131362356;
			
			public const int MED_SupplementaryAgreements_text4 = 2131362357;
			
			public const int MED_Terms_of_use = 2131362305;
			
			public const int ME_Acceptance_of_Terms_and_Conditions_heading = 2131362279;
			
			public const int ME_Acceptance_of_Terms_and_Conditions_text_1 = 2131362280;
			
			public const int ME_Acceptance_of_Terms_and_Conditions_text_2 = 2131362281;
			
			public const int ME_Additional_Information_Heading = 2131362202;
			
			public const int ME_Additional_Information_Text = 2131362203;
			
			public const int ME_COPPA_Heading = 2131362200;
			
			public const int ME_COPPA_Text = 2131362201;
			
			public const int ME_Cookies_Heading = 2131362196;
			
			public const int ME_Cookies_Text1 = 2131362197;
			
			public const int ME_Cookies_Text2 = 2131362198;
			
			public const int ME_Cookies_Text3 = 2131362199;
			
			public const int ME_Copyrights_Trademarks_heading = 2131362283;
			
			public const int ME_Copyrights_Trademarks_text_1 = 2131362284;
			
			public const int ME_Copyrights_Trademarks_text_2 = 2131362285;
			
			public const int ME_Copyrights_Trademarks_text_3 = 2131362286;
			
			public const int ME_Images_heading = 2131362293;
			
			public const int ME_Images_text_1 = 2131362294;
			
			public const int ME_Jurisdiction__text_1 = 2131362302;
			
			public const int ME_Jurisdiction_heading = 2131362301;
			
			public const int ME_Links_To_Other_Sites_Heading = 2131362204;
			
			public const int ME_Links_To_Other_Sites_Text = 2131362205;
			
			public const int ME_Links_To_Site_heading = 2131362295;
			
			public const int ME_Links_To_Site_text_1 = 2131362296;
			
			public const int ME_Personal_Data_Heading = 2131362193;
			
			public const int ME_Personal_Data_Text1 = 2131362194;
			
			public const int ME_Personal_Data_Text2 = 2131362195;
			
			public const int ME_Personal_Use_heading = 2131362287;
			
			public const int ME_Personal_Use_text_1 = 2131362288;
			
			public const int ME_Privacy_Policy_Text = 2131362188;
			
			public const int ME_Privacy_Policy_Title = 2131362187;
			
			public const int ME_Prohibited_Content_heading = 2131362297;
			
			public const int ME_Prohibited_Content_text_1 = 2131362298;
			
			public const int ME_Right_Of_Revision_Heading = 2131362208;
			
			public const int ME_Right_Of_Revision_Text = 2131362209;
			
			public const int ME_Right_of_Revision_heading = 2131362303;
			
			public const int ME_Right_of_Revision_text_1 = 2131362304;
			
			public const int ME_Security_Heading = 2131362189;
			
			public const int ME_Security_Text = 2131362190;
			
			public const int ME_Site_Function_heading = 2131362289;
			
			public const int ME_Site_function_text_1 = 2131362290;
			
			public const int ME_Submissions_From_You_heading = 2131362291;
			
			public const int ME_Submissions_From_You_text_1 = 2131362292;
			
			public const int ME_TERMS_AND_CONDITIONS_title = 2131362282;
			
			public const int ME_Terms_of_Use_and_Conditions_heading = 2131362277;
			
			public const int ME_Terms_of_Use_and_Conditions_text = 2131362278;
			
			public const int ME_United_States_Export_Control_heading = 2131362299;
			
			public const int ME_United_States_Export_Control_text_1 = 2131362300;
			
			public const int ME_Why_We_Collect_Information_Heading = 2131362191;
			
			public const int ME_Why_We_Collect_Information_Text = 2131362192;
			
			public const int ME_Your_Acceptance_Heading = 2131362206;
			
			public const int ME_Your_Acceptance_Text = 2131362207;
			
			public const int ManualSetupWizard = 2131361897;
			
			public const int Manufactured_by = 2131362107;
			
			public const int Ok = 2131361856;
			
			public const int OtherLiability_heading = 2131362256;
			
			public const int OtherLiability_text1 = 2131362257;
			
			public const int OtherLiability_text2 = 2131362258;
			
			public const int OtherLiability_text3 = 2131362259;
			
			public const int PerformanceLevel5Brand1 = 2131361942;
			
			public const int PerformanceLevel7Brand1 = 2131361941;
			
			public const int PrivacyPolicyScreen_title = 2131362116;
			
			public const int PrivacyPolicy_A_Text1 = 2131362118;
			
			public const int PrivacyPolicy_A_Text2 = 2131362119;
			
			public const int PrivacyPolicy_A_Title = 2131362117;
			
			public const int PrivacyPolicy_B_Text1 = 2131362121;
			
			public const int PrivacyPolicy_B_Text2 = 2131362122;
			
			public const int PrivacyPolicy_B_Title = 2131362120;
			
			public const int PrivacyPolicy_C_Text = 2131362124;
			
			public const int PrivacyPolicy_C_Title = 2131362123;
			
			public const int PrivacyPolicy_D_Text1 = 2131362126;
			
			public const int PrivacyPolicy_D_Text2 = 2131362127;
			
			public const int PrivacyPolicy_D_Title = 2131362125;
			
			public const int PrivacyPolicy_E_Text = 2131362129;
			
			public const int PrivacyPolicy_E_Title = 2131362128;
			
			public const int PrivacyPolicy_F_Text = 2131362131;
			
			public const int PrivacyPolicy_F_Title = 2131362130;
			
			public const int PrivacyPolicy_G_Text = 2131362133;
			
			public const int PrivacyPolicy_G_Title = 2131362132;
			
			public const int PrivacyPolicy_H_Text1 = 2131362136;
			
			public const int PrivacyPolicy_H_Text2 = 2131362138;
			
			public const int PrivacyPolicy_H_Text3 = 2131362140;
			
			public const int PrivacyPolicy_H_Text4 = 2131362142;
			
			public const int PrivacyPolicy_H_Title = 2131362134;
			
			public const int PrivacyPolicy_H_Title1 = 2131362135;
			
			public const int PrivacyPolicy_H_Title2 = 2131362137;
			
			public const int PrivacyPolicy_H_Title3 = 2131362139;
			
			public const int PrivacyPolicy_H_Title4 = 2131362141;
			
			public const int PrivacyPolicy_I_Text1 = 2131362145;
			
			public const int PrivacyPolicy_I_Text2 = 2131362147;
			
			public const int PrivacyPolicy_I_Title = 2131362143;
			
			public const int PrivacyPolicy_I_Title1 = 2131362144;
			
			public const int PrivacyPolicy_I_Title2 = 2131362146;
			
			public const int PrivacyPolicy_J_Text1 = 2131362150;
			
			public const int PrivacyPolicy_J_Text2 = 2131362152;
			
			public const int PrivacyPolicy_J_Text3_1 = 2131362154;
			
			public const int PrivacyPolicy_J_Text3_2 = 2131362155;
			
			public const int PrivacyPolicy_J_Text4 = 2131362157;
			
			public const int PrivacyPolicy_J_Title = 2131362148;
			
			public const int PrivacyPolicy_J_Title1 = 2131362149;
			
			public const int PrivacyPolicy_J_Title2 = 2131362151;
			
			public const int PrivacyPolicy_J_Title3 = 2131362153;
			
			public const int PrivacyPolicy_J_Title4 = 2131362156;
			
			public const int PrivacyPolicy_K_Text = 2131362159;
			
			public const int PrivacyPolicy_K_Title = 2131362158;
			
			public const int PrivacyPolicy_L1_Text = 2131362161;
			
			public const int PrivacyPolicy_L1_Text_a = 2131362163;
			
			public const int PrivacyPolicy_L1_Text_b = 2131362165;
			
			public const int PrivacyPolicy_L1_Text_c = 2131362167;
			
			public const int PrivacyPolicy_L1_Text_d = 2131362169;
			
			public const int PrivacyPolicy_L1_Text_e = 2131362171;
			
			public const int PrivacyPolicy_L1_Text_f = 2131362173;
			
			public const int PrivacyPolicy_L1_Text_g = 2131362175;
			
			public const int PrivacyPolicy_L1_Text_h = 2131362177;
			
			public const int PrivacyPolicy_L1_Title_a = 2131362162;
			
			public const int PrivacyPolicy_L1_Title_b = 2131362164;
			
			public const int PrivacyPolicy_L1_Title_c = 2131362166;
			
			public const int PrivacyPolicy_L1_Title_d = 2131362168;
			
			public const int PrivacyPolicy_L1_Title_e = 2131362170;
			
			public const int PrivacyPolicy_L1_Title_f = 2131362172;
			
			public const int PrivacyPolicy_L1_Title_g = 2131362174;
			
			public const int PrivacyPolicy_L1_Title_h = 2131362176;
			
			public const int PrivacyPolicy_L2_Text = 2131362178;
			
			public const int PrivacyPolicy_L2_Text_a = 2131362180;
			
			public const int PrivacyPolicy_L2_Text_b = 2131362182;
			
			public const int PrivacyPolicy_L2_Title_a = 2131362179;
			
			public const int PrivacyPolicy_L2_Title_b = 2131362181;
			
			public const int PrivacyPolicy_L_Title = 2131362160;
			
			public const int PrivacyPolicy_M_Text1 = 2131362184;
			
			public const int PrivacyPolicy_M_Text2 = 2131362185;
			
			public const int PrivacyPolicy_M_Text3 = 2131362186;
			
			public const int PrivacyPolicy_M_Title = 2131362183;
			
			public const int Program_Audio_Input = 2131361982;
			
			public const int Program_Bluetooth_Phone = 2131361971;
			
			public const int Program_Cross_Phone = 2131361986;
			
			public const int Program_Dereverberation = 2131361985;
			
			public const int Program_Ear_Protection = 2131361991;
			
			public const int Program_Home_Listening = 2131361987;
			
			public const int Program_Induction_Loop = 2131361977;
			
			public const int Program_Induction_Loop_T = 2131361978;
			
			public const int Program_Live_Listening = 2131361988;
			
			public const int Program_Making_Music = 2131361989;
			
			public const int Program_Music = 2131361972;
			
			public const int Program_Music_Plus_HD = 2131361992;
			
			public const int Program_Noisy_Environment = 2131361968;
			
			public const int Program_Outdoor_Sport = 2131361974;
			
			public const int Program_Phone_Acoustically = 2131361969;
			
			public const int Program_Phone_MT = 2131361983;
			
			public const int Program_Phone_T = 2131361984;
			
			public const int Program_Phone_mT = 2131361970;
			
			public const int Program_Privacy = 2131361975;
			
			public const int Program_Streaming_Audio = 2131361980;
			
			public const int Program_Stroll = 2131361979;
			
			public const int Program_TV = 2131361973;
			
			public const int Program_Telecoil = 2131361990;
			
			public const int Program_Tinnitus = 2131361976;
			
			public const int Program_Universal = 2131361967;
			
			public const int Program_easyTek_FM = 2131361981;
			
			public const int Question_1 = 2131362052;
			
			public const int Question_10 = 2131362074;
			
			public const int Question_11 = 2131362076;
			
			public const int Question_12 = 2131362078;
			
			public const int Question_13 = 2131362080;
			
			public const int Question_14 = 2131362082;
			
			public const int Question_15 = 2131362084;
			
			public const int Question_2 = 2131362056;
			
			public const int Question_2_AnM = 2131362058;
			
			public const int Question_3 = 2131362060;
			
			public const int Question_4 = 2131362062;
			
			public const int Question_5 = 2131362064;
			
			public const int Question_6 = 2131362066;
			
			public const int Question_7 = 2131362068;
			
			public const int Question_8 = 2131362070;
			
			public const int Question_9 = 2131362072;
			
			public const int RegistrationPassword_heading = 2131362219;
			
			public const int RegistrationPassword_text1 = 2131362220;
			
			public const int RegistrationPassword_text1_1 = 2131362221;
			
			public const int RegistrationPassword_text1_2 = 2131362222;
			
			public const int RegistrationPassword_text1_3 = 2131362223;
			
			public const int RegistrationPassword_text2 = 2131362224;
			
			public const int RegistrationPassword_text3 = 2131362225;
			
			public const int RegistrationPassword_text4 = 2131362226;
			
			public const int RegistrationPassword_text5 = 2131362227;
			
			public const int RegistrationPassword_text6 = 2131362228;
			
			public const int RightBatteryButton = 2131361958;
			
			public const int RightsOfUse_heading = 2131362229;
			
			public const int RightsOfUse_text1 = 2131362230;
			
			public const int RightsOfUse_text2 = 2131362231;
			
			public const int RightsOfUse_text3 = 2131362232;
			
			public const int RightsOfUse_text4 = 2131362233;
			
			public const int RightsOfUse_text5 = 2131362234;
			
			public const int RightsOfUse_text6 = 2131362235;
			
			public const int RightsOfUse_text7 = 2131362236;
			
			public const int Scope_heading = 2131362211;
			
			public const int Scope_text1 = 2131362212;
			
			public const int Scope_text2 = 2131362213;
			
			public const int Scope_text3 = 2131362214;
			
			public const int Scope_text4 = 2131362215;
			
			public const int Services_heading = 2131362216;
			
			public const int Services_text1 = 2131362217;
			
			public const int Services_text2 = 2131362218;
			
			public const int SetupWizardMessage = 2131361898;
			
			public const int Sound_Balance_ListItem = 2131362042;
			
			public const int SpatialConfigurator_ListItem = 2131362043;
			
			public const int SupplementaryAgreements_heading = 2131362272;
			
			public const int SupplementaryAgreements_text1 = 2131362273;
			
			public const int SupplementaryAgreements_text2 = 2131362274;
			
			public const int SupplementaryAgreements_text3 = 2131362275;
			
			public const int SupplementaryAgreements_text4 = 2131362276;
			
			public const int Terms_of_use = 2131362210;
			
			public const int UDI_text_Android = 2131362115;
			
			public const int UDI_text_iOS = 2131362114;
			
			public const int Version = 2131362091;
			
			public const int Volume_ListItem = 2131362040;
			
			public const int abc_action_bar_home_description = 2131361813;
			
			public const int abc_action_bar_up_description = 2131361814;
			
			public const int abc_action_menu_overflow_description = 2131361815;
			
			public const int abc_action_mode_done = 2131361816;
			
			public const int abc_activity_chooser_view_see_all = 2131361817;
			
			public const int abc_activitychooserview_choose_application = 2131361818;
			
			public const int abc_capital_off = 2131361819;
			
			public const int abc_capital_on = 2131361820;
			
			public const int abc_font_family_body_1_material = 2131361831;
			
			public const int abc_font_family_body_2_material = 2131361832;
			
			public const int abc_font_family_button_material = 2131361833;
			
			public const int abc_font_family_caption_material = 2131361834;
			
			public const int abc_font_family_display_1_material = 2131361835;
			
			public const int abc_font_family_display_2_material = 2131361836;
			
			public const int abc_font_family_display_3_material = 2131361837;
			
			public const int abc_font_family_display_4_material = 2131361838;
			
			public const int abc_font_family_headline_material = 2131361839;
			
			public const int abc_font_family_menu_material = 2131361840;
			
			public const int abc_font_family_subhead_material = 2131361841;
			
			public const int abc_font_family_title_material = 2131361842;
			
			public const int abc_search_hint = 2131361821;
			
			public const int abc_searchview_description_clear = 2131361822;
			
			public const int abc_searchview_description_query = 2131361823;
			
			public const int abc_searchview_description_search = 2131361824;
			
			public const int abc_searchview_description_submit = 2131361825;
			
			public const int abc_searchview_description_voice = 2131361826;
			
			public const int abc_shareactionprovider_share_with = 2131361827;
			
			public const int abc_shareactionprovider_share_with_application = 2131361828;
			
			public const int abc_toolbar_collapse_description = 2131361829;
			
			public const int accountsPermissionMessage = 2131362035;
			
			public const int advance_settings = 2131361915;
			
			public const int advance_setup = 2131361916;
			
			public const int advanced_SettingsOption = 2131361917;
			
			public const int agree = 2131361895;
			
			public const int alert_text1 = 2131361949;
			
			public const int alert_text2 = 2131361950;
			
			public const int alert_text_Max1 = 2131361951;
			
			public const int alert_text_Max2 = 2131361952;
			
			public const int alpha_warning_message = 2131361894;
			
			public const int alpha_warning_title = 2131361893;
			
			public const int app_info = 2131361891;
			
			public const int app_name = 2131361865;
			
			public const int app_version = 2131361870;
			
			public const int appbar_scrolling_view_behavior = 2131361843;
			
			public const int arc_mf_setup_button_text = 2131361881;
			
			public const int arc_mf_setup_button_textBrand2 = 2131361882;
			
			public const int arc_mf_setup_button_textBrand3 = 2131361883;
			
			public const int arc_setup_button_text = 2131361878;
			
			public const int arc_setup_button_textBrand2 = 2131361879;
			
			public const int arc_setup_button_textBrand3 = 2131361880;
			
			public const int bass = 2131361874;
			
			public const int bottom_sheet_behavior = 2131361844;
			
			public const int brandselection_screen_message = 2131361929;
			
			public const int brandselection_screen_title = 2131361928;
			
			public const int brandselection_subbrand_text1 = 2131361930;
			
			public const int brandselection_subbrand_text2 = 2131361931;
			
			public const int brandselection_subbrand_text3 = 2131361932;
			
			public const int cameraPermissionMessage = 2131361927;
			
			public const int character_counter_pattern = 2131361845;
			
			public const int commonSetUpInfo = 2131361924;
			
			public const int commonSetUpLabel = 2131361925;
			
			public const int contactEmailAddress = 2131362034;
			
			public const int contact_us = 2131362013;
			
			public const int contact_us_app_version = 2131362019;
			
			public const int continue_setup = 2131361923;
			
			public const int copyright_appName = 2131362090;
			
			public const int copyright_text = 2131362092;
			
			public const int country_title = 2131362022;
			
			public const int days = 2131362023;
			
			public const int device_type = 2131362017;
			
			public const int do_not_show_this_alert_again = 2131361953;
			
			public const int duration_of_app_use = 2131362021;
			
			public const int empty = 2131361852;
			
			public const int externalStoragePermissionMessage = 2131361926;
			
			public const int faq = 2131361892;
			
			public const int header_performanceLevelList = 2131361940;
			
			public const int help = 2131361861;
			
			public const int high = 2131361966;
			
			public const int hint_contactEmailAddress_field = 2131362031;
			
			public const int hint_subject_field = 2131362032;
			
			public const int hint_textbody_field = 2131362033;
			
			public const int imprint = 2131361859;
			
			public const int language = 2131361858;
			
			public const int legal_notices = 2131361888;
			
			public const int legal_privacy = 2131361889;
			
			public const int legal_terms = 2131361890;
			
			public const int less_than_1_day = 2131362026;
			
			public const int low = 2131361964;
			
			public const int made_in_Germany = 2131362113;
			
			public const int management_heading = 2131362094;
			
			public const int management_officer_1 = 2131362095;
			
			public const int management_officer_2 = 2131362096;
			
			public const int management_officer_3 = 2131362097;
			
			public const int manufacturer_text1 = 2131362108;
			
			public const int manufacturer_text2 = 2131362109;
			
			public const int manufacturer_text3 = 2131362110;
			
			public const int manufacturer_text4 = 2131362111;
			
			public const int manufacturer_text5 = 2131362112;
			
			public const int medium = 2131361965;
			
			public const int months = 2131362024;
			
			public const int mr_button_content_description = 2131361792;
			
			public const int mr_cast_button_connected = 2131361793;
			
			public const int mr_cast_button_connecting = 2131361794;
			
			public const int mr_cast_button_disconnected = 2131361795;
			
			public const int mr_chooser_searching = 2131361796;
			
			public const int mr_chooser_title = 2131361797;
			
			public const int mr_controller_album_art = 2131361798;
			
			public const int mr_controller_casting_screen = 2131361799;
			
			public const int mr_controller_close_description = 2131361800;
			
			public const int mr_controller_collapse_group = 2131361801;
			
			public const int mr_controller_disconnect = 2131361802;
			
			public const int mr_controller_expand_group = 2131361803;
			
			public const int mr_controller_no_info_available = 2131361804;
			
			public const int mr_controller_no_media_selected = 2131361805;
			
			public const int mr_controller_pause = 2131361806;
			
			public const int mr_controller_play = 2131361807;
			
			public const int mr_controller_stop = 2131361808;
			
			public const int mr_controller_stop_casting = 2131361809;
			
			public const int mr_controller_volume_slider = 2131361810;
			
			public const int mr_system_route_name = 2131361811;
			
			public const int mr_user_route_category_name = 2131361812;
			
			public const int no = 2131361855;
			
			public const int no_email_client_installed_message = 2131362030;
			
			public const int no_email_client_installed_title = 2131362029;
			
			public const int no_email_configured_message = 2131362028;
			
			public const int no_email_configured_title = 2131362027;
			
			public const int notKnown = 2131361857;
			
			public const int off = 2131361877;
			
			public const int officialAddress_heading = 2131362098;
			
			public const int officialAddress_line1 = 2131362099;
			
			public const int officialAddress_line2 = 2131362100;
			
			public const int officialAddress_line3 = 2131362101;
			
			public const int officialAddress_line4 = 2131362102;
			
			public const int officialAddress_line5 = 2131362103;
			
			public const int officialAddress_line6 = 2131362104;
			
			public const int officialAddress_line7 = 2131362105;
			
			public const int on = 2131361876;
			
			public const int os_version = 2131362018;
			
			public const int others = 2131361939;
			
			public const int password_toggle_content_description = 2131361846;
			
			public const int path_password_eye = 2131361847;
			
			public const int path_password_eye_mask_strike_through = 2131361848;
			
			public const int path_password_eye_mask_visible = 2131361849;
			
			public const int path_password_strike_through = 2131361850;
			
			public const int performanceLevel5 = 2131361938;
			
			public const int performanceLevel7 = 2131361937;
			
			public const int permissionDialogTitle = 2131361867;
			
			public const int program = 2131361862;
			
			public const int programs = 2131361860;
			
			public const int rateAppDialogTitle = 2131361944;
			
			public const int rate_app_dialog_text = 2131361945;
			
			public const int rate_never = 2131361948;
			
			public const int rate_not_now = 2131361947;
			
			public const int rate_now = 2131361946;
			
			public const int search_menu_title = 2131361830;
			
			public const int send = 2131362014;
			
			public const int settingsButtonTitle = 2131361866;
			
			public const int setup = 2131361853;
			
			public const int setupFinishButtonText = 2131361912;
			
			public const int setupFinishMessage = 2131361911;
			
			public const int setupFinishTitle = 2131361910;
			
			public const int setupProductListHint = 2131361934;
			
			public const int setupProgramNumberQuestion = 2131361908;
			
			public const int setupProgramUsageQuestion = 2131361907;
			
			public const int setupScanBarcode = 2131361913;
			
			public const int setupScanText = 2131361920;
			
			public const int setupSoundTest = 2131361905;
			
			public const int setupSoundTestHint = 2131361933;
			
			public const int setupStart = 2131361904;
			
			public const int setupTinnitusMaskerProgramNumberQuestion = 2131361909;
			
			public const int setupTinnitusMaskerQuestion = 2131361906;
			
			public const int setupWelcomeText1 = 2131361896;
			
			public const int setupWelcomeTextManual = 2131361900;
			
			public const int setupWelcomeTextManualBrand2 = 2131361901;
			
			public const int setupWelcomeTextManualBrand3 = 2131361902;
			
			public const int setupWelcomeTextManualBrand4 = 2131361903;
			
			public const int setupWelcomeTextQRCode = 2131361899;
			
			public const int setup_language_chinese = 2131362001;
			
			public const int setup_language_czech = 2131362004;
			
			public const int setup_language_danish = 2131362006;
			
			public const int setup_language_dutch = 2131361998;
			
			public const int setup_language_english = 2131361993;
			
			public const int setup_language_france = 2131361995;
			
			public const int setup_language_german = 2131361994;
			
			public const int setup_language_hungarian = 2131362011;
			
			public const int setup_language_italian = 2131361997;
			
			public const int setup_language_japan = 2131361999;
			
			public const int setup_language_korea = 2131362010;
			
			public const int setup_language_norway = 2131362000;
			
			public const int setup_language_polish = 2131362003;
			
			public const int setup_language_portuguese = 2131362005;
			
			public const int setup_language_russia = 2131362009;
			
			public const int setup_language_spanish = 2131361996;
			
			public const int setup_language_svenska = 2131362007;
			
			public const int setup_language_taiwanese = 2131362008;
			
			public const int setup_language_thai = 2131362012;
			
			public const int setup_language_turkish = 2131362002;
			
			public const int setup_wizard = 2131361868;
			
			public const int sound_balance = 2131361869;
			
			public const int sound_settings = 2131361871;
			
			public const int soundbalance_dialog_message = 2131361884;
			
			public const int soundbalance_dialog_message2 = 2131361885;
			
			public const int soundbalance_dialog_message_subBrand2 = 2131361886;
			
			public const int soundbalance_dialog_message_subBrand3 = 2131361887;
			
			public const int spatialConfiguratorSettingMessage = 2131361936;
			
			public const int spatialConfiguratorSettingMessageBrand1 = 2131361943;
			
			public const int spatialConfiguratorTitle = 2131361935;
			
			public const int startSetupWithoutBarcode = 2131361914;
			
			public const int status_bar_notification_info_overflow = 2131361851;
			
			public const int subject_label = 2131362015;
			
			public const int textAudioNotAvailableDiaglogMessage = 2131361955;
			
			public const int textAudioNotAvailableDiaglogTitle = 2131361954;
			
			public const int textQRFailureScreen1 = 2131361918;
			
			public const int textTryAgain = 2131361919;
			
			public const int textZxingOverlayText1 = 2131361921;
			
			public const int textZxingOverlayText2 = 2131361922;
			
			public const int timestamp = 2131362020;
			
			public const int tinnitus = 2131361863;
			
			public const int tinnitus_masker = 2131361864;
			
			public const int to_label = 2131362016;
			
			public const int treble = 2131361875;
			
			public const int usage_statisticsMessage = 2131361873;
			
			public const int usage_statisticsTitle = 2131361872;
			
			public const int years = 2131362025;
			
			public const int yes = 2131361854;
		}
	}
}
#pragma warning restore 1591
