/*
 * Plain row classes of int, float and string auto-properties, plus a static Res class that holds
 * one int-keyed dictionary per row type. The dictionaries start empty and are only declared here.
 * Code such as BuyItemHint looks rows up with the indexer, so a row must be added under that key
 * before any lookup. The shared static tables are the only state, and all callers read the same
 * instances.
 */
using System.Collections.Generic;
public class TaskInfo
{
	public int Id{get;set;}
	public int Type{get;set;}
	public int Minlevel{get;set;}
	public int Maxlevel{get;set;}
	public int Count{get;set;}
	public int Rewardid{get;set;}
}
public class ItemInfo
{
	public int Id{get;set;}
	public string Name{get;set;}
}
public class StateInfo
{
	public int Type{get;set;}
	public float Play{get;set;}
	public float Eat{get;set;}
	public float Bathe{get;set;}
	public float Shit{get;set;}
	public float Sleep{get;set;}
}
public class PropertyInfo
{
	public int Level{get;set;}
	public int Exp{get;set;}
	public int ItemId{get;set;}
	public string ItemName{get;set;}
	public int RewardCount{get;set;}
}
public class RewardInfo
{
	public int Rid{get;set;}
	public int RewardGroup{get;set;}
	public int Itemid{get;set;}
	public int MiniReward{get;set;}
	public int MaxReward{get;set;}
	public int Probability{get;set;}
	public int CD{get;set;}
}
public class FoodInfo
{
	public int Id{get;set;}
	public int ItemId{get;set;}
	public int Hunger{get;set;}
	public int Gold{get;set;}
	public int UnLocked{get;set;}
	public string Name{get;set;}
	public string IapName{get;set;}
	public int MoneyType{get;set;}
}
public class ToyInfo
{
	public int Id{get;set;}
	public int ItemId{get;set;}
	public int Hunger{get;set;}
	public int Gold{get;set;}
	public int UnLocked{get;set;}
	public string Name{get;set;}
	public string IapName{get;set;}
}
public class ClothesInfo
{
	public int Id{get;set;}
	public int Type{get;set;}
	public int BuyType{get;set;}
	public string Name{get;set;}
	public int Coin{get;set;}
	public int Gold{get;set;}
	public int UnLocked{get;set;}
}
public class FurnitureInfo
{
	public int Id{get;set;}
	public string Name{get;set;}
	public int Level{get;set;}
	public int Gold{get;set;}
	public int UnLocked{get;set;}
}
public class SignRewardInfo
{
	public int Pid{get;set;}
	public int Id{get;set;}
	public int ItemId{get;set;}
	public int Day{get;set;}
	public string Name{get;set;}
	public int Number{get;set;}
}
/// <summary>
/// BuyItemHint deducts NeedStone from "cat1_coin_money" and adds Gold to "cat1_coin_golds" when the
/// balance covers the cost. If the balance is short, neither value is used.
/// </summary>
public class ShopGoldInfo
{
	public int Id{get;set;}
	public int NeedStone{get;set;}
	public int Gold{get;set;}
}
public class ShopMoneyInfo
{
	public int Id{get;set;}
	public string Name{get;set;}
	public string IapName{get;set;}
	public int IsHot{get;set;}
	public int Stone{get;set;}
	public float Money{get;set;}
	public float Price_HKD{get;set;}
	public string UnlockKey{get;set;}
}
public class PromotionInfo
{
	public int Id{get;set;}
	public int ItemId{get;set;}
	public string Gift{get;set;}
	public string ItemName{get;set;}
	public int Number{get;set;}
	public int USAType{get;set;}
	public float USAMoney{get;set;}
	public float USAOriginal{get;set;}
	public int HKDType{get;set;}
	public float HKDMoney{get;set;}
	public float HKDOriginal{get;set;}
	public int Time{get;set;}
}
public class UnLockedPropInfo
{
	public int Id{get;set;}
	public int PropId{get;set;}
	public string Name{get;set;}
	public int UnLocked{get;set;}
}
/// <summary>
/// The fields are readonly, so they can't be reassigned, but their contents can still be added to,
/// changed or cleared at runtime. Indexing with a missing key throws KeyNotFoundException, while
/// TryGetValue returns false instead.
/// </summary>
public static class Res
{
	/// <summary>
	/// The dictionary key is separate from each row's Id property. Nothing here keeps the two
	/// equal, so code that fills a table has to choose the key.
	/// </summary>
	public static readonly Dictionary<int, TaskInfo> TaskInfos = new Dictionary<int, TaskInfo>();
	public static readonly Dictionary<int, ItemInfo> ItemInfos = new Dictionary<int, ItemInfo>();
	public static readonly Dictionary<int, StateInfo> StateInfos = new Dictionary<int, StateInfo>();
	public static readonly Dictionary<int, PropertyInfo> PropertyInfos = new Dictionary<int, PropertyInfo>();
	public static readonly Dictionary<int, RewardInfo> RewardInfos = new Dictionary<int, RewardInfo>();
	public static readonly Dictionary<int, FoodInfo> FoodInfos = new Dictionary<int, FoodInfo>();
	public static readonly Dictionary<int, ToyInfo> ToyInfos = new Dictionary<int, ToyInfo>();
	public static readonly Dictionary<int, ClothesInfo> ClothesInfos = new Dictionary<int, ClothesInfo>();
	public static readonly Dictionary<int, FurnitureInfo> FurnitureInfos = new Dictionary<int, FurnitureInfo>();
	public static readonly Dictionary<int, SignRewardInfo> SignRewardInfos = new Dictionary<int, SignRewardInfo>();
	/// <summary>
	/// BuyItemHint only indexes this table after checking goldid &gt; 0. Any positive goldid that
	/// isn't a key here throws on lookup.
	/// </summary>
	public static readonly Dictionary<int, ShopGoldInfo> ShopGoldInfos = new Dictionary<int, ShopGoldInfo>();
	public static readonly Dictionary<int, ShopMoneyInfo> ShopMoneyInfos = new Dictionary<int, ShopMoneyInfo>();
	public static readonly Dictionary<int, PromotionInfo> PromotionInfos = new Dictionary<int, PromotionInfo>();
	public static readonly Dictionary<int, UnLockedPropInfo> UnLockedPropInfos = new Dictionary<int, UnLockedPropInfo>();
}
