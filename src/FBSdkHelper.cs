using System;
using System.Collections.Generic;
using Facebook.Unity;

/// <summary>
/// Facebook init, login and logout for the login screens and the player panel.
/// </summary>
public class FBSdkHelper
{
    static FBSdkHelper _ins;

    /// <summary>
    /// Created on first use.
    /// </summary>
    public static FBSdkHelper Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new FBSdkHelper();
            }
            return _ins;
        }
    }

    /// <summary>
    /// Initialises the SDK once; initCallback runs when it is ready, at once when it already is.
    /// Every other call here needs the SDK initialised first.
    /// </summary>
    public void InitFB(Action initCallback)
    {
        if (FB.IsInitialized)
        {
            if (initCallback != null)
            {
                initCallback();
            }
            return;
        }
        FB.Init(() =>
        {
            if (initCallback != null)
            {
                initCallback();
            }
        });
    }

    /// <summary>
    /// onSuccess gets the access token of the logged-in user. onFail gets true when the user
    /// cancelled, false on an error, and the error text.
    /// </summary>
    public void FBLogin(Action<AccessToken> onSuccess, Action<bool, string> onFail)
    {
        FB.LogInWithReadPermissions(new List<string>() { "public_profile" }, (ILoginResult result) =>
        {
            if (result == null)
            {
                DYLogger.LogError("FB login: no result");
                if (onFail != null)
                {
                    onFail(false, "no result");
                }
                return;
            }
            if (!string.IsNullOrEmpty(result.Error))
            {
                DYLogger.LogError("FB login error: " + result.Error);
                if (onFail != null)
                {
                    onFail(false, result.Error);
                }
                return;
            }
            if (result.Cancelled || result.AccessToken == null)
            {
                DYLogger.Log("FB login cancelled");
                if (onFail != null)
                {
                    onFail(true, result.RawResult);
                }
                return;
            }
            if (onSuccess != null)
            {
                onSuccess(result.AccessToken);
            }
        });
    }

    public void FBLogout()
    {
        if (FB.IsLoggedIn)
        {
            FB.LogOut();
        }
    }

    public bool IsLogined()
    {
        return FB.IsInitialized && FB.IsLoggedIn;
    }
}
