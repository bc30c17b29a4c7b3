/*
 * Map prefab root that gathers the Sh_LvItem components below it once, in InitUI, and refreshes
 * their lock state on UpdateItems. The shell controller instantiates one and calls UpdateItems
 * right away.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Sh_MapObject : BaseUI
{
    List<Sh_LvItem> LvItems = new List<Sh_LvItem>();

    protected override void InitUI()
    {
        base.InitUI();
        // Clearing first prevents duplicate entries if InitUI runs again.
        LvItems.Clear();
        // Without includeInactive, level items that are inactive at this point are not collected
        // and never refreshed.
        var items =  GetComponentsInChildren<Sh_LvItem>();
        for (int i = 0; i < items.Length; i++)
        {
            LvItems.Add(items[i]);
        }
    }

    public void UpdateItems()
    {
        for (int i = 0; i < LvItems.Count; i++)
        {
            LvItems[i].UpdateItem();
        }
    }
}
