// Stands in for the Facebook SDK for Unity's results and access token (Facebook.Unity): IResult, ILoginResult, AccessToken.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
	/// <summary>
	/// Login results hold the token, the cancel flag, the raw JSON and a dictionary built from
	/// them.
	/// </summary>
	public interface IResult
	{
		string Error { get; }
		IDictionary<string, object> ResultDictionary { get; }
		string RawResult { get; }
		bool Cancelled { get; }
	}

	public interface ILoginResult : IResult
	{
		AccessToken AccessToken { get; }
	}

	internal class LoginResult : ILoginResult
	{
		internal LoginResult(AccessToken accessToken, bool cancelled, string rawResult)
		{
			AccessToken = accessToken;
			Cancelled = cancelled;
			RawResult = rawResult;
			ResultDictionary = new Dictionary<string, object>();
			if (cancelled) ResultDictionary["cancelled"] = true;
			else
			{
				ResultDictionary["user_id"] = accessToken.UserId;
				ResultDictionary["access_token"] = accessToken.TokenString;
			}
		}

		public AccessToken AccessToken { get; private set; }
		/// <summary>
		/// Always null here, unlike the SDK, where a failed call sets it.
		/// </summary>
		public string Error { get { return null; } }
		public IDictionary<string, object> ResultDictionary { get; private set; }
		public string RawResult { get; private set; }
		public bool Cancelled { get; private set; }
	}

	/// <summary>The token of the logged-in user; CurrentAccessToken is null when nobody is logged in.</summary>
	public class AccessToken
	{
		public AccessToken(string tokenString, string userId, DateTime expirationTime, IEnumerable<string> permissions, DateTime? lastRefresh)
		{
			TokenString = tokenString;
			UserId = userId;
			ExpirationTime = expirationTime;
			Permissions = permissions;
			LastRefresh = lastRefresh;
		}

		public static AccessToken CurrentAccessToken { get; internal set; }

		public string TokenString { get; private set; }
		public string UserId { get; private set; }
		public DateTime ExpirationTime { get; private set; }
		public IEnumerable<string> Permissions { get; private set; }
		public DateTime? LastRefresh { get; private set; }
	}
}
