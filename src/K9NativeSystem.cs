/*
 * Decides when to show the store-rating and more-games prompts, keeping the install date, install
 * time and rated version in DatabaseScript. Every prompt is requested the same way: set
 * PlayerManager.NativeType, then call MobileNativeRequest.NativeRequest, so the type must be set
 * before the call. The first instance to wake becomes the persistent Instance, and
 * PlayerManager.IsOneTimeRatingLoad stops later copies from replacing it.
 */
using UnityEngine;
using System;
using K9DatabaseKey;
using K9Games;

public class K9NativeSystem : MonoBehaviour
{
	public static K9NativeSystem Instance;
	void Awake()
	{
		// Later copies from scene reloads skip this block, so Instance and the stored install date
		// come only from the first copy.
		if (!PlayerManager.IsOneTimeRatingLoad)
		{
			Instance = this;
			DontDestroyOnLoad (this);
			PlayerManager.IsOneTimeRatingLoad = true;
			if (DatabaseScript.GetData (DatabaseKey.KAppInstalledDate) == string.Empty)
				DatabaseScript.SetData (DatabaseKey.KAppInstalledDate, DateTime.Now.ToString ("dd-MM-yyyy"), true);
		}
	}

	public void RateUsButton()
	{
		if (!CommonOneScript.Instance.IsInternetConnected())
		{
			return;
		}
		PlayerManager.NativeType = PlayerManager.NativePopType.RatingButton;
		MobileNativeRequest.NativeRequest ();
	}

	public void MoreGamesButton()
	{
		PlayerManager.NativeType = PlayerManager.NativePopType.MoreGamesShow;
		MobileNativeRequest.NativeRequest ();
	}

	/// <summary>
	/// Returns false only when the compulsory rating prompt was just requested; it returns true
	/// otherwise, including when offline.
	/// </summary>
	public bool NotPlayingUntilRateUs()
	{
		if (IsRateAfterPlayGame ()) 
		{
			if (Application.internetReachability != NetworkReachability.NotReachable) 
			{
				PlayerManager.NativeType = PlayerManager.NativePopType.CompulsoryRating;
				MobileNativeRequest.NativeRequest ();
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// False after a first purchase or once the current version is rated; otherwise true for the
	/// store, or when the stored install date isn't today.
	/// </summary>
	public bool IsRateUsAgain(bool isStore)
	{
		string character = DatabaseScript.GetData (DatabaseKey.KIsFirstPurchaseDone);
		if (character == string.Empty)
		{
			character = DatabaseScript.GetData (DatabaseKey.KRateUsVersion);
			if (character == Application.version)
				return false;

			if (isStore == true)
			{
				return true;
			}
			character = DatabaseScript.GetData (DatabaseKey.KAppInstalledDate);
			if (character != DateTime.Now.ToString ("dd-MM-yyyy"))
				return true;
			else
				return false;
		}
		else
			return false;
	}

	bool IsRateAfterPlayGame()
	{
		string character = DatabaseScript.GetData (DatabaseKey.KAppInstalledTime);
		if (character == string.Empty)
		{
			character = DateTime.Now.Ticks.ToString ();
			DatabaseScript.SetData (DatabaseKey.KAppInstalledTime, character, true);
		}
		// The ticks are stored as a decimal string, so this rebuilds the first-seen time.
		DateTime appInstalledTime = new DateTime(Convert.ToInt64(character));
		if (PlayerManager.RateCompulsoryTimeSec == string.Empty)
		{
			// Default threshold of 900 seconds, so the prompt can start 15 minutes after the
			// first-seen time.
			PlayerManager.RateCompulsoryTimeSec = "900";
		}
		if ((DateTime.Now.Subtract(appInstalledTime)).TotalSeconds >= Convert.ToDouble(PlayerManager.RateCompulsoryTimeSec))
		{
			string msg = DatabaseScript.GetData (DatabaseKey.KRateUsVersion);
			if (msg == Application.version)
				return false;
			
			// After an update, the same threshold must also pass since the stored update time.
			msg = DatabaseScript.GetData (DatabaseKey.KAppUpdatedTime);
			if (msg == string.Empty)
				return true;
			DateTime appUpdatedTime = new DateTime(Convert.ToInt64(msg));

			if ((DateTime.Now.Subtract(appUpdatedTime)).TotalSeconds >= Convert.ToDouble(PlayerManager.RateCompulsoryTimeSec))
			{
				return true;
			}
			else
				return false;
		}
		else
			return false;
	}
}
