/*
 * Stores the battle presentation settings for one creature: a model ID, a hit position offset and
 * a list of animation and effect timings for each skill. Callers fetch a skill's entry by ID
 * through a linear search over CurSkillItems.
 */
using UnityEngine;

/// <summary>
/// 战斗配置表
/// 某精英兽的，动作/特效配置信息
/// </summary>
public class BattleEffectAndAniConfig : ScriptableObject
{
    [Header("精灵模型ID+进化等级")]
    public int PokeCilenID;

    [Header("精灵受击模型位置偏移")]
    public Vector3 ModleOffset;

    [Header("精灵技能特效与动画配置")]
    public SkillItem[] CurSkillItems;

    /// <summary>
    /// 根据技能ID获取配置信息
    /// </summary>
    /// <param name="skillID"></param>
    public SkillItem GetSkillAniConfigBySkillID(int skillID)
    {
        // Returns the first entry whose SkillTag equals skillID, so with duplicate tags the later
        // entries are never reached.
        for (int i = 0; i < CurSkillItems.Length; i++)
        {
            if (CurSkillItems[i].SkillTag == skillID)
            {
                return CurSkillItems[i];
            }
        }

        // Null means the skill has no entry in this asset, and callers must check for it before
        // reading any timings.
        return null;
    }

    /// <summary>
    /// 单个技能配置信息
    /// </summary>
    [System.Serializable]
    public class SkillItem
    {
        [Header("动画是否启用单独路线控制")]
        public bool IsSpecial;

        [Header("技能ID")]
        public int SkillTag;

        [Header("技能动画触发字段")]
        public string SkillAniTrigger;

        [Header("精灵奔跑时间")]
        public float RunTime;

        [Header("奔跑目标点偏移值")]
        public float RunToOffset;

        /// <summary>
        /// Initialized to true, while the other bool fields start false.
        /// </summary>
        [Header("是否启用摄像机抖动")]
        public bool ShakeCam=true;

        [Header("攻击特效延迟")]
        public float GongjiEffectDelay;

        [Header("法术特效延迟")]
        public float FashuEffectDelay;
         
        public int FashuTar;
        public int FashuEffectPos;
        public Vector3 FashuOffset;

        [Header("受击动作延迟时间")]
        public float ShoujiDelay;

        [Header("受击特效延迟")]
        public float ShoujiEffectDelay;

        public int ShoujiEffectPos;
        public Vector3 ShoujiOffset;

        [Header("受击随机延时")]
        public float ShoujiRandomDelay;

        [Header("路径特效延迟时间")]
        public float LujingEffectDelay;

        /// <summary>
        /// Starts at 0.3 seconds, while the other delays and times start at zero.
        /// </summary>
        [Header("路径特效开始播放后持续时间")]
        public float LujingEffectTime = 0.3f;

        public int LujingTar;
        public int LujingEffsetPos;
        public Vector3 LujingFromOffset;
        public Vector3 LujingToOffset;
        public float DamageValueDely;

        [Header("起手动画引起后续动画的基本延时")]
        public float ActionStartDely;

        [Header("连击，间隔释放技能间隔时间")]
        public float DmgDur;

        public RuntimeAnimatorController GlobalCameraController;
    }
}
