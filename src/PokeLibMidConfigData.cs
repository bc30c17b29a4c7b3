/*
 * Holds the effect rows of one creature's skill card. PokeLibMidConfig.GetLibMidData builds an
 * instance once per creature and skill pair and caches it, so an IsNew mark set on a row persists
 * across calls.
 */
using System.Collections.Generic;

//图鉴中一张技能卡的效果描述条目（随觉醒等级逐条开放）
public class PokeLibMidConfigData
{
    public int PokeTag;
    public int SkillTag;
    public List<ChildData> CldDatas = new List<ChildData>();

    public class ChildData
    {
        public int AwakeLimit;          //开放该条目需要的觉醒等级
        public int AppearType;          //效果类型（GameConst.PokeLibIType）
        public int TarType;             //作用目标，对应文本 target_{TarType}
        public int Num;                 //次数，大于0时显示 x{Num}
        public string Extra = string.Empty; //额外描述的文本键，不为空时只显示该描述
        public bool IsNew;              //界面标记的新开放条目
    }
}
