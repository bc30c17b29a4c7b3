/*
 * Shows one list of card damage entries as rows and edits their damage values.
 * InitOldDmgInfoToList fills the rows and keeps that same list instance as CurCardDmgEditList.
 * UpdateEvent then attaches end-edit handlers built from the stored list, so it has to run after
 * InitOldDmgInfoToList.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SelectParaListCV : BaseUI
{
    #region 公有变量
    public GameObject[] DmgTypeGOArray;                         //不同类型的伤害物体数组
    public Text[] DmgTypeTextArray;                             //伤害类型的数组    
    public InputField[] DmgDetailTextArray;                    //伤害详细数组
    #endregion

    #region 私有变量
    private List<CardDamageInfo> cardDmgEditList
         = new List<CardDamageInfo>();     //本地伤害类型列表
    #endregion 私有方法

    #region Properties
    public List<CardDamageInfo> CurCardDmgEditList
    {
        get
        {
            return cardDmgEditList;
        }
    }
    #endregion

    #region Public Functions
    /// <summary>
    /// 在用户选择不同的技能开关中，是原始数据引用传进来，供从上往下的点击事件赋值
    /// </summary>
    /// <param name="oldCDList"></param>
    public void InitOldDmgInfoToList(List<CardDamageInfo> oldCDList)
    {
        DYLogger.Log("传过来的列表长度：" + oldCDList.Count);
        int countDmgInfo = oldCDList.Count;
        // A list longer than the row arrays throws an index error. Rows past the list's end are
        // hidden by the loop after this one.
        for (int i = 0; i < countDmgInfo; i++)
        {
            DmgTypeGOArray[i].SetActive(oldCDList[i].damageType > 0);
            DYLogger.Log("传过来的列表-伤害类型：" + oldCDList[i].damageType);
            DYLogger.Log("传过来的列表-伤害：" + oldCDList[i].damage);
            if (DmgTypeGOArray[i].activeSelf)
            {
                DmgTypeTextArray[i].text = oldCDList[i].damageType.ToString() + "=";
                DmgDetailTextArray[i].text = oldCDList[i].damage.ToString();
            }
        }
        for (int i = countDmgInfo; i < DmgTypeGOArray.Length; i++)
        {
            DmgTypeGOArray[i].SetActive(false);
        }
        // Stores the caller's list reference, not a copy.
        cardDmgEditList = oldCDList;
    }

    /// <summary>
    /// 在业务逻辑编辑面板中，
    /// 创建OnEndEdit这个方法，判断输入值的类型，不是数字的置为0，
    /// 结果保存在本地cardDmgEditList中
    /// </summary>
    public void UpdateEvent()
    {
        for (int i = 0; i < cardDmgEditList.Count; i++)
        {
            var dmg = 0;
            var input = DmgDetailTextArray[i];
            var dmgInfo = cardDmgEditList[i];
            // Earlier runtime listeners are removed so only the current list's entries are written.
            input.onEndEdit.RemoveAllListeners();
            input.onEndEdit.AddListener((value) =>
            {
                var valueInput = (string)value;
                // Normalizes the input: empty text, any non-digit character, or a leading zero in
                // multi-character text all become "0". So "-5" and "12a" become "0", while "40"
                // stays 40.
                if (valueInput.Length == 0)
                    valueInput = "0";
                for (int j = 0; j < valueInput.Length; j++)
                {
                    if (valueInput.Length > 1 && valueInput[0] == '0')
                        valueInput = "0";
                    if (valueInput[j] < '0' || valueInput[j] > '9')
                        valueInput = "0";
                }
                dmg = int.Parse(valueInput);
                // The cleaned text is written back to the field. Zero is stored as the damage, not
                // replaced.
                input.text = valueInput;
                dmgInfo.damage = dmg;
            });
        }
    }
    #endregion
}
