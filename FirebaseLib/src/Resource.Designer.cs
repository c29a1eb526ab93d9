#pragma warning disable 1591

namespace FirebaseLib {
	
	
	/// <summary>
	///  Wrapper class for all application resources.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public partial class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public static int FennenixLogo = 2130837504;
			
			// aapt resource value: 0x7f020001
			public static int iconmt1 = 2130837505;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f060001
			public static int imageView1 = 2131099649;
			
			// aapt resource value: 0x7f060002
			public static int imageView2 = 2131099650;
			
			// aapt resource value: 0x7f060000
			public static int relativeLayout1 = 2131099648;
			
			// aapt resource value: 0x7f060003
			public static int textView1 = 2131099651;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Integer {
			
			// aapt resource value: 0x7f040000
			public static int google_play_services_version = 2130968576;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public static int MessageActivity = 2130903040;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f050000
			public static int common_google_play_services_unknown_issue = 2131034112;
			
			// aapt resource value: 0x7f050002
			public static int gcm_defaultSenderId = 2131034114;
			
			// aapt resource value: 0x7f050001
			public static int google_app_id = 2131034113;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
