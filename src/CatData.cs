/*
 * Plain data holders marked Serializable so Unity can serialize their public fields. They hold cat
 * needs, cat id, experience and level, worn and owned clothing per slot, and item and skill ids.
 */
using System.Collections.Generic;
using System;

[System.Serializable]
public class Base
{
    public string name;     //名称
    public int eat_value;
    public int play_value;
    public int sleep_value;
    public int bathe_value;
    public int shit_value;


    public Base() { }
}

/// <summary>
/// 猫数据
/// </summary>
[System.Serializable]
public class CatData
{
    public int catid;
    public int catexp;
    public int catlevel;
}
/// <summary>
/// 玩家当前服装
/// </summary>
[System.Serializable]
public class CurClothing
{
    public int glass;
    public int trouser;
    public int brooch;
    public int sock;
}

/// <summary>
/// 玩家拥有的服装
/// </summary>
[System.Serializable]
public class OwenClothing
{
    /// <summary>
    /// These lists have no initializer, so an instance made with new starts with null lists.
    /// </summary>
    public List<int> glass;
    public List<int> trouser;
    public List<int> brooch;
    public List<int> sock;
}
/// <summary>
/// 物品字段
/// </summary>
[System.Serializable]
public class ItemTextData
{
    public int item_id;
}
/// <summary>
/// 技能字段
/// </summary>
[System.Serializable]
public class SkillTextData
{
    public int skill_id;
}
