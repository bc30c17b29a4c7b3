/*
 * One reward cell in the monthly sign-in grid. It holds a single GenerRewardItem and a claimed
 * marker. UpdateItem reuses the first child under ItemContainer, or creates one from
 * BaseRewardItemGO when the container is empty, then shows the given item in it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SignInRewardItem : BaseUI
{
    public GameObject BaseRewardItemGO;

    public Transform ItemContainer;

    public GameObject AlredaySignedInMark;

    bool alredaySignedIn;

    public bool AlredaySignedIn
    {
        get
        {
           return alredaySignedIn;
        }

        // Shows or hides the claimed marker to match the new value.
        set
        {
            alredaySignedIn = value;
            AlredaySignedInMark.gameObject.SetActive(alredaySignedIn);
        }
    }

    public void UpdateItem(SystemItemInfo info)
    {
        GenerRewardItem item;
        if (ItemContainer.childCount > 0)
        {
            item = ItemContainer.GetChild(0).gameObject.GetComponent<GenerRewardItem>();
        }
        else
        {
            item = UIManager.Instance.CreateUI<GenerRewardItem>(BaseRewardItemGO, ItemContainer);
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = Vector3.zero;
        }
        item.UpdateItem(info);
        // Resets only the backing field and leaves the marker as it was. It stays visible until
        // AlredaySignedIn is assigned, as SignInPanel does right after each UpdateItem.
        alredaySignedIn = false;
    }
}
