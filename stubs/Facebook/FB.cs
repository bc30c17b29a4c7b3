// Stands in for the Facebook SDK for Unity's FB class (Facebook.Unity): init, app events and login, answered from settings.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	/// <summary>
	/// Init succeeds at once and calls back. Login answers from the environment: GAME_FB_USER_ID and
	/// GAME_FB_TOKEN give the user id and access token; when either is unset the login answers
	/// cancelled. App events are written to the log. As in the SDK, calls other than Init throw until
	/// Init has been called.
	/// </summary>
	public static class FB
	{
		public const string UserIdSetting = "GAME_FB_USER_ID";
		public const string TokenSetting = "GAME_FB_TOKEN";

		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn
		{
			get { return AccessToken.CurrentAccessToken != null; }
		}

		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
		{
			IsInitialized = true;
			if (onInitComplete != null) onInitComplete();
		}

		public static void ActivateApp()
		{
			LogAppEvent("fb_mobile_activate_app");
		}

		public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
		{
			CheckInit();
			Debug.Log("[FB] app event " + logEvent + (valueToSum.HasValue ? " value " + valueToSum.Value : "")
				+ (parameters != null && parameters.Count > 0 ? " parameters " + string.Join(",", parameters.Keys) : ""));
		}

		public static void LogPurchase(float logPurchase, string currency = null, Dictionary<string, object> parameters = null)
		{
			CheckInit();
			Debug.Log("[FB] purchase " + logPurchase + " " + (currency ?? "USD"));
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			LogIn(permissions, callback);
		}

		public static void LogOut()
		{
			CheckInit();
			AccessToken.CurrentAccessToken = null;
		}

		static void LogIn(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			CheckInit();
			string userId = Environment.GetEnvironmentVariable(UserIdSetting);
			string token = Environment.GetEnvironmentVariable(TokenSetting);
			LoginResult result;
			if (string.IsNullOrEmpty(userId) || string.IsNullOrEmpty(token))
			{
				result = new LoginResult(null, true, "{\"cancelled\":true}");
			}
			else
			{
				var accessToken = new AccessToken(token, userId, DateTime.UtcNow.AddDays(60),
					permissions != null ? new List<string>(permissions) : new List<string>(), DateTime.UtcNow);
				AccessToken.CurrentAccessToken = accessToken;
				result = new LoginResult(accessToken, false,
					"{\"user_id\":\"" + userId + "\",\"access_token\":\"" + token + "\"}");
			}
			if (callback != null) callback(result);
		}

		static void CheckInit()
		{
			if (!IsInitialized) throw new NullReferenceException("Facebook object is not yet loaded.  Did you call FB.Init() ?");
		}
	}
}
