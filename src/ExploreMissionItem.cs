/*
 * One mission row. UpdateItem sets the title and description texts, and IsChecked keeps the flag
 * while showing exactly one of the checked and unchecked objects.
 */
using HedgehogTeam.EasyTouch;
using SprotoType;
using static SprotoType.c2s;
using UnityEngine;
using UnityEngine.UI;

public class ExploreMissionItem : BaseUI
{
    public GameObject CheckedGO;

    public GameObject UnCheckedGO;

    public Text MissionTitleTxt;
    public Text MissionDescTxt;

    bool isChecked;

    public bool IsChecked
    {
        get
        {
            return isChecked;
        }

        set
        {
            // Stored so that the getter returns the last value set.
            isChecked = value;
            CheckedGO.SetActive(value);
            UnCheckedGO.SetActive(!value);
        }
    }

    public void UpdateItem(string title, string desc)
    {
        MissionTitleTxt.text = title;
        MissionDescTxt.text = desc;
    }
}
