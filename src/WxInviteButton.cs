/*
 * Button that opens an invite and shows a red marker until it has been used once on the current
 * day. The day of year is kept in PlayerPrefs, and a static list of live buttons lets one click
 * hide the marker on every invite button at once.
 */
using Com.Calvalin.Unity.Plugin;
using SimpleJson;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

public class WxInviteButton : MonoBehaviour {
    private const string KEY = "LastWxInviteDay";

	public string PosStr;

	public GameObject Red;

    /// <summary>
    /// Filled in Awake and emptied in OnDestroy, so it holds only buttons that have not been
    /// destroyed.
    /// </summary>
    private static readonly List<WxInviteButton> AllExistButtons = new List<WxInviteButton>();

    private static int LastWxInviteDay
    {
        // -1 is never a day of year, so the marker shows on first run.
        get { return PlayerPrefs.GetInt(KEY, -1); }
        set { PlayerPrefs.SetInt(KEY, value); }
    }

    private void Awake()
    {
        AllExistButtons.Add(this);
    }

	private void Start() {

        int today = DateTime.Today.DayOfYear;
		if(Red) {
            // Compares only the day of year and not the year, so a stored 45 matches day 45 of any
            // later year.
            Red.SetActive(today != LastWxInviteDay);
		}
	}

    public void HideRed() {
        Red.SetActive(false);
	}


	void OnClick() {
		CalvalinAnalysis.Instance.OnImportantEvent(PosStr + "_invite", null);

		AdsContentPanel.LoadWxInvite(PosStr);

        // Saved before the loop so that buttons created later also start with the marker hidden.
        LastWxInviteDay = DateTime.Today.DayOfYear;

        foreach (var button in AllExistButtons)
        {
            // Unity's bool check skips buttons whose objects are destroyed but still listed.
            if (button)
            {
                button.HideRed();
            }
        }
	}

    private void OnDestroy()
    {
        AllExistButtons.Remove(this);
    }
}
