/*
 * Holds shared statics: a guest-user flag and string constants. FB_ID is the PlayerPrefs key that
 * other scripts read to get the player's id.
 */
using UnityEngine;

namespace constants{
	public class Constant {

		public static bool GUEST_USER_YES_NO;

		public static string GCM_SENDER_ID="YOUR_GCM_SENDER_ID";


		public static string FB_ID="fbid";


		public static string THEME_1_STATUS ="theme1";
		public static string THEME_2_STATUS ="theme2";

		public static string THEME_3_STATUS="theme3";

		public static string BONUS_DATE="lastdate";

		public static string HIGHEST_CHIPS="highestchips";

		public static string TOTAL_HANDS_WON="handswon";
		public static string MAX_POT_WIN="maxpotwin";

	}
}
