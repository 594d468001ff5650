using UnityEngine;

namespace Library
{
	public class GameSocialManager : MonoBehaviour
	{
		/// <summary>
		/// The return is the outcome only when the platform answers at once; onLogin gets the
		/// outcome whenever it arrives.
		/// </summary>
		public bool Login(System.Action<bool> onLogin = null)
		{
			bool auth = false;
			
			// ローカルプレイヤーを認証。
			Social.localUser.Authenticate ((success) => {
				// The outcome only arrives through this callback and is handed on to onLogin.
				if (success) {
						// 認証に成功したら呼ばれる。
						string userInfo = "Username: " + Social.localUser.userName + "\n" +
						"User ID: " + Social.localUser.id + "\n" +
						"IsUnderage: " + Social.localUser.underage;
						Debug.Log (userInfo);
					
						auth = true;
				} else {
					// 認証に失敗したら呼ばれる。
					Debug.Log ("Authentication failed");
					Debug.Log (Social.localUser.state);
				}
				if (onLogin != null) { onLogin (success); }
			});
			
			return auth;
		}
		
		/// <summary>
		/// Quietly does nothing when not signed in, and the result of the report is not passed
		/// back.
		/// </summary>
		public void SendScore( string leaderBoadId, long score )
		{
			// 認証されていない場合は何もしない
			if (!Social.localUser.authenticated) { return; }
			
			// スコアを報告する
			Social.ReportScore (score,leaderBoadId, (bool success) => {
				if (success) {
			    	// スコアの報告に成功したら呼ばれる。
				} else {
			    	// スコアの報告に失敗したら呼ばれる。
				}
			});
		}
		
		public bool ViewLeaderBoard()
		{
			Social.ShowLeaderboardUI();
			return true;
		}
		
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}
	}
}
