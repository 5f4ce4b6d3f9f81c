#pragma warning disable 1591

namespace COVID_19_Analysis_Android {
	
	
	public partial class Resource {
		
		public partial class Id {
			
			// aapt resource value: 0x7F080000
			public const int ButtonGet = 2131230720;
			
			// aapt resource value: 0x7F080001
			public const int ButtonGraph = 2131230721;
			
			// aapt resource value: 0x7F080002
			public const int ButtonSort = 2131230722;
			
			// aapt resource value: 0x7F080003
			public const int CommentText = 2131230723;
			
			// aapt resource value: 0x7F080004
			public const int Daily = 2131230724;
			
			// aapt resource value: 0x7F080005
			public const int DailyPre = 2131230725;
			
			// aapt resource value: 0x7F080006
			public const int InfectedSpeed = 2131230726;
			
			// aapt resource value: 0x7F080007
			public const int InfectedTotal = 2131230727;
			
			// aapt resource value: 0x7F080008
			public const int JAGRadioButton = 2131230728;
			
			// aapt resource value: 0x7F080009
			public const int JPNProgress = 2131230729;
			
			// aapt resource value: 0x7F08000A
			public const int JapanRadioButton = 2131230730;
			
			// aapt resource value: 0x7F08000B
			public const int ListViewSelect = 2131230731;
			
			// aapt resource value: 0x7F08000C
			public const int ListViewTable = 2131230732;
			
			// aapt resource value: 0x7F08000D
			public const int NHKRadioButton = 2131230733;
			
			// aapt resource value: 0x7F08000E
			public const int PrefectureName = 2131230734;
			
			// aapt resource value: 0x7F08000F
			public const int QualifyNumberCheckBox = 2131230735;
			
			// aapt resource value: 0x7F080010
			public const int QualifyNumberCheckBox2 = 2131230736;
			
			// aapt resource value: 0x7F080011
			public const int QualifyNumberText = 2131230737;
			
			// aapt resource value: 0x7F080012
			public const int SourceRadioGroup = 2131230738;
			
			// aapt resource value: 0x7F080013
			public const int TextView_CenterDate = 2131230739;
			
			// aapt resource value: 0x7F080014
			public const int TextView_CenterDate2 = 2131230740;
			
			// aapt resource value: 0x7F080015
			public const int TextView_InfectedTotal = 2131230741;
			
			// aapt resource value: 0x7F080016
			public const int TextView_InfectedTotal2 = 2131230742;
			
			// aapt resource value: 0x7F080017
			public const int WLDProgress = 2131230743;
			
			// aapt resource value: 0x7F080018
			public const int WorldRadioButton = 2131230744;
			
			// aapt resource value: 0x7F080019
			public const int co_value1 = 2131230745;
			
			// aapt resource value: 0x7F08001A
			public const int co_value2 = 2131230746;
			
			// aapt resource value: 0x7F08001B
			public const int date2 = 2131230747;
			
			// aapt resource value: 0x7F08001C
			public const int inf_total2 = 2131230748;
			
			// aapt resource value: 0x7F08001D
			public const int pref_name2 = 2131230749;
			
			// aapt resource value: 0x7F08001E
			public const int sfChart1 = 2131230750;
			
			// aapt resource value: 0x7F08001F
			public const int sfChart2 = 2131230751;
			
			// aapt resource value: 0x7F080020
			public const int sortSpinner = 2131230752;
			
			// aapt resource value: 0x7F080021
			public const int txtNote = 2131230753;
			
			// aapt resource value: 0x7F080022
			public const int upDownSpinner = 2131230754;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7F0B0000
			public const int MainContentPage = 2131427328;
			
			// aapt resource value: 0x7F0B0001
			public const int PrefecturalData = 2131427329;
			
			// aapt resource value: 0x7F0B0002
			public const int activity_subactivity_portrait = 2131427330;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Style {
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
