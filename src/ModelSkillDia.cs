/*
 * Model component with four string callbacks for skill, stroke, hit and magic events; each one
 * does nothing.
 */
using UnityEngine;

/// <summary>
/// 前期用来进行测试使用的动画测试交互模型类
/// </summary>
public class ModelSkillDia : ImplMonoBehaviour
{
    /// <summary>
    /// 技能释放完毕调用
    /// </summary>
    /// <param name="name"></param>
    public void SkillCompleted(string name)
    {

    }

    public void StrokeSkillCompleted(string name)
    {

    }

    public void GetAttacked(string name)
    {

    }

    public void MagicAttackCompleted(string name)
    {

    }
}
