using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 刷新功能主界面
/// </summary>
public class PokePanelRefrensh : ImplMonoBehaviour
{
}
