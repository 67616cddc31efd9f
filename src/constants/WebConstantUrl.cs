/*
 * Holds the server endpoint addresses used by the game. Each is the base URL followed by an action
 * name and a trailing ampersand, so callers can append more query parameters. Static fields
 * initialize in textual order, so URL is set before the fields that concatenate it.
 */
using UnityEngine;

namespace constants {
	public class WebConstantUrl
	{
		 /// <summary>
		 /// The GAME_SERVER_URL variable overrides the built-in default. Its value must end where
		 /// an action name can be appended, as the default does with action=, because every field
		 /// below appends directly to it.
		 /// </summary>
		 public static string URL=System.Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "http://cardgame.example/web_service/index.php?action=";
		/// <summary>
		/// These are computed once at type initialization, so assigning URL later does not update
		/// them.
		/// </summary>
		public static string FB_LOGIN_URL=URL+"Autho&";
		public static string GUEST_LOGIN_URL=URL+"Autho2&";
		public static string GET_ACTIVE_TABLE=URL+"assign_table&";
		public static string EXIT_GAME=URL+"exit_from_game&";
		public static string DISTRIBUTE_CARD=URL+"distribute_card&";
		public static string chall=URL+"chal&";
		public static string NEXT_CHANCE_RESPONSE=URL+"check_next&";
		public static string SEE_CARD=URL+"seen&";
		public static string PACK=URL+"pack&";
		public static string SHOW_CARD=URL+"get_winner&";
		public static string SIDE_SHOW_CARD=URL+"slide_show&";
		public static string SIDE_SHOW_ACCEPT_REJECT=URL+"accept_slide_show&";
		public static string VARIATION_SELECTION=URL+"select_variation&";
		public static string SAY_TO_VARIATION_SELECTION=URL+"variation&";
		public static string NEXT_CHANGE_VARIATION=URL+"next_chance_variation&";
		public static string PRIVATE_TABLE_PALY=URL+"private_table&";
		public static string ACCEPT_INVITATION_IN_PRIVATE_TABLE=URL+"add_in_private_table&";
		public static string INVITE_FRIEND_TO_PLAY_IN_PRIVATE_TABLE=URL+"invite_frnd&";
		public static string GIVE_TIP=URL+"give_tip&";
		public static string GET_PLAYER_COINS=URL+"get_player_coins&";
		public static string SEND_ONE_MESSAGE=URL+"send_one_messaage&";
		public static string SEND_ALL_MESSAGE=URL+"send_all_messaage&";
		public static string SEND_GIFT_ONE=URL+"send_one_gift&";
		public static string SEND_GIFT_ALL=URL+"send_all_gift&";
		/// <summary>
		/// ThemeChange posts here with player_id and coins fields to pay for a theme.
		/// </summary>
		public static string BUY_THEME=URL+"cut_coins&";
		public static string TORNAMENT_PLAY_URL = URL+ "start_tounamint&";
		public static string ADD_COINS = URL+ "add_coins&";
		public static string ADD_GOLDS = URL+ "add_golds&";
		public static string GET_GOLDS = URL+ "get_gold&";
		public static string CUT_GOLDS = URL+ "remove_gold&";
	}
}
