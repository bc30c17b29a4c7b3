/*
 * One team slot in the lineup editor. It holds an HP input, a selection toggle, an
 * advanced-options button, and a name area that replaces an empty placeholder once a creature is
 * assigned. Init shows the placeholder, and HasPockmonSelected switches between the two displays.
 * The advanced button opens SelectParaEditPanel with this slot's info.
 */
using UnityEngine;
using UnityEngine.UI;
using Sproto;
using SprotoType;
using c2s = SprotoType.c2s;
using s2c = SprotoType.s2c;

//选团的条目
public class SelectTeamEditItem : BaseUI
{
    #region 成员变量

    public InputField PockmonHpInput;           //宝可梦的血量输入框

    public Button AdvanceOptionsBtn;            //宝可梦的高级选项按钮
    public Toggle SelectedToggle;               //是否被选中
    public GameObject PockmonHeadNameGO;        //选择宝可梦以后的头部名字和头像

    public Text PockmonHeadNameText;            //宝可梦的头部名字
    public GameObject NullChosenGO;     //宝可梦槽位没有选则的可空显示框
    private bool hasPockmonSelected = false;      //标记宝可梦是否被选中
    private string pockmonHeadName = string.Empty;//宝可梦的名字
    #endregion 成员变量

    #region Property

    //判断是否已经选择宝可梦
    public bool HasPockmonSelected
    {
        get { return hasPockmonSelected; }
        // Keeps the name area and the placeholder in opposite states.
        set
        {
            hasPockmonSelected = value;
            PockmonHeadNameGO.SetActive(value);
            NullChosenGO.SetActive((!value));
        }
    }

    //赋值宝可梦的名字
    public string PockmonHeadName
    {
        get { return pockmonHeadName; }
        set
        {
            pockmonHeadName = value;
            PockmonHeadNameText.text = pockmonHeadName;
        }
    }

    #endregion 

    #region Public Functions
    public override void Init()
    {
        base.Init();
        NullChosenGO.SetActive(true);
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        AdvanceOptionsBtn.onClick.AddListener(()=> 
        {
            var selectItem = SelectTeamEditModel.Instance.CurSelectedTeamItem;
            // A click on a slot that is not the model's selected slot is ignored. A slot with no
            // entry in SelectTeamDic opens nothing either.
            if (this != selectItem)
                return;
            var curSelectTeamDic = SelectTeamEditModel.Instance.SelectTeamDic;             //获取当前选中的信息
             SelectTeamEditInfo curSelectTeamInfo;
            if (curSelectTeamDic.TryGetValue(this, out curSelectTeamInfo))
            {
                UIManager.Instance.ShowUI<SelectParaEditPanel>(true, curSelectTeamInfo);  //打开编辑面板
            }
        });
    }

    

    #endregion
}
