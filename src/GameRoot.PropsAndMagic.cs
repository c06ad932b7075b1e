/*
 * Keeps the player's item counts under CryptoPrefs keys of the form "cat1_items_<id>", builds the
 * toolbar lists from those counts, loads the XML config into the Res tables, and runs the daily
 * free draws of the magic screen. GotProps writes counts and SyncFoodItems reads them back into
 * item_foods and the food bar. ReadItem must run before any sync method, since those index
 * Res.FoodInfos and Res.ToyInfos. Start_Magic resets the free-draw count once per day; Show_Magic,
 * Open_Magic, GotPropClose and Close_Magic then open, refresh and close the screen, sharing
 * magic_rewards, magic_shade and the IsBannerAD flag.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System;
using System.Xml.Linq;

public partial class GameRoot : MonoBehaviour {

	public void moveTool()
	{
		// tooltra records which of the two x positions the bar is at: after this call it is true
		// when the bar sits at 550 and false when it sits at 1290.
		if(tooltra){
			tools_loop.localPosition=new Vector3(1290f,-382f,0f);
			tooltra=false;
		}else{
			tools_loop.localPosition=new Vector3(550f,-382f,0f);
			tooltra=true;
		}
	}

	//给予
	public void GotProps(int itemid,int count)
	{
		// The item's own count grows by count, or starts at count when the key is missing. For
		// example, 10 stored plus GotProps(1,5) gives 15. Nothing here limits count, so a negative
		// value is subtracted.
		if(CryptoPrefs.HasKey("cat1_items_"+itemid)){
			int curcount=CryptoPrefs.GetInt("cat1_items_"+itemid,0);
			CryptoPrefs.SetInt("cat1_items_"+itemid,curcount+count);
		}else{
			CryptoPrefs.SetInt("cat1_items_"+itemid,count);
		}
		
		// Items 1 and 2 also feed the separate gold and money totals, so one grant updates two
		// keys; with the example above, cat1_coin_golds also rises by 5.
		if(itemid==1){
			CryptoPrefs.SetInt("cat1_coin_golds",CryptoPrefs.GetInt("cat1_coin_golds",0)+count);
		}else if(itemid==2){
			CryptoPrefs.SetInt("cat1_coin_money",CryptoPrefs.GetInt("cat1_coin_money",0)+count);
		}
	}

	//暂且不用
	private void GotBufferInt( string buffer){
		string[] buffs=buffer.Split('&');
	}

	//helper函数，仅仅是为了获得存储的值
	private int ShowProp(int itemid){
		// A missing key reads as 0, the same as an item that was used up.
		int result=0;
		if(CryptoPrefs.HasKey("cat1_items_"+itemid)){
			result=CryptoPrefs.GetInt("cat1_items_"+itemid,0);
		}
		return result;

	}





	//同步到相应的barid中
	public void SyncFoodItems(){

		// item_foods is rebuilt from scratch, so it holds only foods the player currently owns.
		item_foods.Clear ();
		// Res.FoodInfos is looked up by key i from 1 to Count, so food ids are expected to run
		// 1..N with no gaps.
		for (int i=1; i<Res.FoodInfos.Count+1; i++) {
			if(CryptoPrefs.HasKey("cat1_items_"+Res.FoodInfos[i].ItemId)){
				if(CryptoPrefs.GetInt("cat1_items_"+Res.FoodInfos[i].ItemId,0)>0){
					item_foods.Add(Res.FoodInfos[i]);
				}
			}
		}

		//1
		//先清空当前所有的item
		foreach (Transform child in ToolBars[1].transform.Find("Viewport/Content")) {
			// Unity's Destroy takes effect at the end of the frame, so the old children are still
			// under Content while the new ones are added below.
			GameObject.Destroy(child.gameObject);
		}

		for (int i=0; i<item_foods.Count; i ++){
			// One "food_item_" prefab per owned food, filled in by FoodItem.ShowFood.
			GameObject prefab = Instantiate (Resources.Load ("food_item_")) as GameObject;
			prefab.transform.SetParent (ToolBars[1].transform.Find("Viewport/Content"));
			// SetParent keeps the world transform by default, so scale, position and rotation are
			// reset in local space after parenting.
			prefab.transform.localScale = new Vector3 (1, 1, 1);
			prefab.transform.localPosition = new Vector3 (-265, -166, 0);
			prefab.transform.localEulerAngles = new Vector3 (0, 0, 0);
			prefab.GetComponent<FoodItem>().ShowFood(item_foods[i]);
		}

		//再加一个添加按钮
		GameObject add_button = Instantiate (Resources.Load ("food_item_")) as GameObject;
		add_button.transform.SetParent (ToolBars[1].transform.Find("Viewport/Content"));
		add_button.transform.localScale = new Vector3 (1, 1, 1);
		add_button.transform.localPosition = new Vector3 (-265, -166, 0);
		add_button.transform.localEulerAngles = new Vector3 (0, 0, 0);
		add_button.GetComponent<FoodItem>().ShowAdd();
	}

	//暂时不用
	//0
	public void SyncToyItems(){
		// Creates one entry per toy in Res.ToyInfos, ids 1..N. It does not clear Content first, so
		// each call adds another full set.
		for (int i=1; i<Res.ToyInfos.Count+1; i ++){
			GameObject prefab = Instantiate (Resources.Load ("toy_item_")) as GameObject;
			prefab.transform.SetParent (ToolBars[0].transform.Find("Viewport/Content"));
			prefab.transform.localScale = new Vector3 (1, 1, 1);
			prefab.transform.localPosition = new Vector3 (-265, -166, 0);
			prefab.transform.localEulerAngles = new Vector3 (0, 0, 0);
			prefab.GetComponent<ToyItem>().ShowToy(Res.ToyInfos[i]);
		}
	}

	//3 假如小于等于0，则销毁掉那个prefab
	public void SyncToyCount(){
		try {
			// Each child of the toy list is expected to carry a ToyItem; a child without one makes
			// GetComponent return null and the SyncToy call throw.
			foreach (Transform child in UIRoot.Find("toolbar/plays/Viewport/Content")) {
				ToyItem script=child.GetComponent<ToyItem>();
				script.SyncToy();
			}
		} catch(Exception e ) {
			throw;
		}

	}

	/// <summary>
	/// Builds the food bar from the current item_foods, without clearing Content or rereading the
	/// counts, so it suits a first build after item_foods is filled.
	/// </summary>
	private void ShowAllBar(){
		try {
			//1
			for (int i=0; i<item_foods.Count; i ++){
				GameObject prefab = Instantiate (Resources.Load ("food_item_")) as GameObject;
				prefab.transform.SetParent (ToolBars[1].transform.Find("Viewport/Content"));
				prefab.transform.localScale = new Vector3 (1, 1, 1);
				prefab.transform.localPosition = new Vector3 (-265, -166, 0);
				prefab.transform.localEulerAngles = new Vector3 (0, 0, 0);
				prefab.GetComponent<FoodItem>().ShowFood(item_foods[i]);
			}
			//再加一个添加按钮
			GameObject add_button = Instantiate (Resources.Load ("food_item_")) as GameObject;
			add_button.transform.SetParent (ToolBars[1].transform.Find("Viewport/Content"));
			add_button.transform.localScale = new Vector3 (1, 1, 1);
			add_button.transform.localPosition = new Vector3 (-265, -166, 0);
			add_button.transform.localEulerAngles = new Vector3 (0, 0, 0);
			add_button.GetComponent<FoodItem>().ShowAdd();



			//0
			for (int i=0; i<item_toys.Count; i ++){
				GameObject prefab = Instantiate (Resources.Load ("prop_item_")) as GameObject;
				prefab.transform.SetParent (ToolBars[0].transform.Find("Viewport/Content"));
				prefab.transform.localScale = new Vector3 (1, 1, 1);
				prefab.transform.localPosition = new Vector3 (-265, -166, 0);
				prefab.transform.localEulerAngles = new Vector3 (0, 0, 0);
			}

			//2
			for (int i=0; i<item_sleeps.Count; i ++){
				GameObject prefab = Instantiate (Resources.Load ("prop_item_")) as GameObject;
				prefab.transform.SetParent (ToolBars[2].transform.Find("Viewport/Content"));
				prefab.transform.localScale = new Vector3 (1, 1, 1);
				prefab.transform.localPosition = new Vector3 (-265, -166, 0);
				prefab.transform.localEulerAngles = new Vector3 (0, 0, 0);
			}


		} catch(Exception e ) {
			throw;
		}
	}








	//读取XML，获得item的信息
	private void ReadItem(){
		
		//统一用一个变量，防止重复读取
		if (Res.TaskInfos.Count!=0) {
			// Only TaskInfos is checked, as it is the first table filled below; a second call
			// after a load returns before any Add runs.
			return;
		}
		// Every table comes from this one parsed XML tree; a missing section element makes
		// root.Element return null and the query below throw.
		XElement root = XElement.Parse (ConfigAsset.ToString());
		// 做任务



		var tasks = from element in root.Element ("tasks").Elements("task")
			select new TaskInfo {
				// int.Parse and float.Parse throw on a missing attribute (null Value) or
				// non-numeric text, so one bad entry stops the whole load.
				Id = int.Parse(element.Attribute ("id").Value),
				Type = int.Parse(element.Attribute("type").Value),
				Minlevel=int.Parse(element.Attribute("minlevel").Value),
				Maxlevel=int.Parse(element.Attribute("maxlevel").Value),
				Count =int.Parse( element.Attribute("count").Value),
				Rewardid=int.Parse( element.Attribute("rewardid").Value),
			};
		// The LINQ query is deferred; the XML is read only when this loop enumerates it.
		foreach (var item in tasks) {
			Res.TaskInfos.Add(item.Id ,item);
		}

		// items
		var items = from element in root.Element ("items").Elements("item")
			select new ItemInfo {
				Id = int.Parse(element.Attribute ("id").Value),
				Name = element.Attribute("name").Value,
			};
		foreach (var item in items) {
			Res.ItemInfos.Add(item.Id ,item);
		}

		// states
		var states = from element in root.Element ("states").Elements("state")
			select new StateInfo {
				// float.Parse uses the current culture, so the decimal separator in these
				// attributes must match the device locale.
				Type = int.Parse(element.Attribute ("type").Value),
				Play = float.Parse(element.Attribute("play").Value),
				Eat=float.Parse(element.Attribute("eat").Value),
				Bathe=float.Parse(element.Attribute("bathe").Value),
				Shit=float.Parse(element.Attribute("shit").Value),
				Sleep=float.Parse(element.Attribute("sleep").Value),
			};
		foreach (var item in states) {
			Res.StateInfos.Add(item.Type ,item);
		}

		// propertys
		var propertys = from element in root.Element ("propertys").Elements("property")
			select new PropertyInfo {
				// Property entries are keyed by Level, not by an id.
				Level = int.Parse(element.Attribute ("level").Value),
				Exp = int.Parse(element.Attribute("exp").Value),
				ItemId=int.Parse(element.Attribute("itemid").Value),
				ItemName=element.Attribute("itemname").Value,
				RewardCount=int.Parse(element.Attribute("rewardcount").Value),
			};
		foreach (var item in propertys) {
			Res.PropertyInfos.Add(item.Level ,item);
		}

		// rewards
		var rewards = from element in root.Element ("rewards").Elements("reward")
			select new RewardInfo {
				// Reward attribute names are mixed case and must match the XML exactly.
				Rid = int.Parse(element.Attribute ("rid").Value),
				RewardGroup = int.Parse(element.Attribute("RewardGroup").Value),
				Itemid=int.Parse(element.Attribute("itemid").Value),
				MiniReward=int.Parse(element.Attribute("MiniReward").Value),
				MaxReward=int.Parse(element.Attribute("MaxReward").Value),
				Probability=int.Parse(element.Attribute("Probability").Value),
				CD=int.Parse(element.Attribute("CD").Value),
				
			};
		foreach (var item in rewards) {
			Res.RewardInfos.Add(item.Rid ,item);
		}

		// foods
		var foods = from element in root.Element ("foods").Elements("food")
			select new FoodInfo {
				Id = int.Parse(element.Attribute ("id").Value),
				ItemId=int.Parse(element.Attribute("itemid").Value),
				Hunger = int.Parse(element.Attribute("hunger").Value),
				Gold=int.Parse(element.Attribute("gold").Value),
				UnLocked = int.Parse(element.Attribute("unlocked").Value),
				Name=element.Attribute("name").Value,
				IapName=element.Attribute("iapname").Value,
				MoneyType=int.Parse(element.Attribute("moneytype").Value),
			};
		foreach (var item in foods) {
			Res.FoodInfos.Add(item.Id ,item);
		}

		var toys = from element in root.Element ("toys").Elements("toy")
			select new ToyInfo {
				Id = int.Parse(element.Attribute ("id").Value),
				ItemId=int.Parse(element.Attribute("itemid").Value),
				Hunger = int.Parse(element.Attribute("mood").Value),
				Gold=int.Parse(element.Attribute("gold").Value),
				UnLocked = int.Parse(element.Attribute("unlocked").Value),
				Name=element.Attribute("name").Value,
				IapName=element.Attribute("iapname").Value,
			};
		foreach (var item in toys) {
			Res.ToyInfos.Add(item.Id ,item);
		}

		//clothes
		var clothes = from element in root.Element ("clothes").Elements("clothe")
			select new ClothesInfo {
				Id = int.Parse(element.Attribute ("id").Value),
				Type = int.Parse(element.Attribute ("type").Value),
				BuyType = int.Parse(element.Attribute ("buytype").Value),
				Name = element.Attribute ("name").Value,
				Coin = int.Parse(element.Attribute ("coin").Value),
				Gold = int.Parse(element.Attribute ("gold").Value),
				UnLocked = int.Parse(element.Attribute ("unlocked").Value)
			};
		foreach (var item in clothes) {
			Res.ClothesInfos.Add(item.Id ,item);
		}

		//furnitures
		var furnitures = from element in root.Element ("furnitures").Elements("furniture")
			select new FurnitureInfo {
				Id = int.Parse(element.Attribute ("id").Value),
				Name = element.Attribute ("name").Value,
				Level = int.Parse(element.Attribute ("level").Value),
				Gold = int.Parse(element.Attribute ("gold").Value),
				UnLocked = int.Parse(element.Attribute ("unlocked").Value)
			};
		foreach (var item in furnitures) {
			Res.FurnitureInfos.Add(item.Id,item);
		}

		var SignRewards = from element in root.Element ("signrewards").Elements("signreward")
			select new SignRewardInfo {
				// Sign rewards are keyed by Pid, so Pid values must be unique rather than Id.
				Pid = int.Parse(element.Attribute ("pid").Value),
				Id = int.Parse(element.Attribute ("id").Value),
				Name = element.Attribute ("itemname").Value,
				ItemId= int.Parse(element.Attribute ("itemid").Value),
				Day = int.Parse(element.Attribute ("day").Value),
				Number= int.Parse(element.Attribute ("number").Value)
			};
		foreach (var item in  SignRewards) {
			Res.SignRewardInfos.Add(item.Pid,item);
		}

		//shopgold
		var ShopGolds = from element in root.Element ("goodsgolds").Elements("goodsgold")
			select new ShopGoldInfo {
				Id = int.Parse(element.Attribute ("id").Value),
				NeedStone = int.Parse(element.Attribute ("needstone").Value),
				Gold= int.Parse(element.Attribute ("gold").Value)
			};
		foreach (var item in  ShopGolds) {
			Res.ShopGoldInfos.Add(item.Id,item);
		}

		//goodsmoney
		var ShopMoneys = from element in root.Element ("goodsmoneys").Elements("goodsmoney")
			select new ShopMoneyInfo {
				Id = int.Parse(element.Attribute ("id").Value),
				Name = element.Attribute("name").Value,
				IapName = element.Attribute("iapname").Value,
				IsHot = int.Parse(element.Attribute ("ishot").Value),
				Stone = int.Parse(element.Attribute ("stone").Value),
				Money = float.Parse(element.Attribute ("money").Value),
				Price_HKD=float.Parse(element.Attribute ("price_hkd").Value),
				UnlockKey = element.Attribute("unlockkey").Value,
			};
		foreach (var item in  ShopMoneys) {
			Res.ShopMoneyInfos.Add(item.Id,item);
		}

		//促销配置
		var promotions = from element in root.Element ("promotions").Elements("promotion")
			select new PromotionInfo {
				Id = int.Parse(element.Attribute ("id").Value),
				ItemId = int.Parse(element.Attribute ("itemid").Value),
				Gift = element.Attribute("gift").Value,
				ItemName = element.Attribute("itemname").Value,
				Number = int.Parse(element.Attribute ("number").Value),
				USAType = int.Parse(element.Attribute ("usatype").Value),
				USAMoney = float.Parse(element.Attribute ("usamoney").Value),
				USAOriginal=float.Parse(element.Attribute ("usaoriginal").Value),
				HKDType = int.Parse(element.Attribute ("hkdtype").Value),
				HKDMoney = float.Parse(element.Attribute ("hkdmoney").Value),
				HKDOriginal=float.Parse(element.Attribute ("hkdlriginal").Value),
				Time = int.Parse(element.Attribute ("time").Value),
			};
		foreach (var item in promotions) {
			Res.PromotionInfos.Add(item.Id,item);
		}

		//推广道具的解锁
		var unlockprops = from element in root.Element ("unlockprops").Elements("unlockprop")
			select new UnLockedPropInfo {
				Id = int.Parse(element.Attribute ("id").Value),
				PropId = int.Parse(element.Attribute ("propid").Value),
				Name=element.Attribute ("name").Value,
				UnLocked=int.Parse(element.Attribute ("unlocked").Value),
			};
		foreach (var item in unlockprops) {
			Res.UnLockedPropInfos.Add(item.Id,item);
		}

	}



	//时间转换,返回一个DateTime
	public DateTime StampToDateTime (string timeStamp)
	{
		try {
			// The epoch, midnight 1 January 1970, is shifted into local time, so results are in
			// local time.
			DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime (new DateTime (1970, 1, 1));
			// Appending seven zeros turns seconds into 100-nanosecond ticks. For example, "86400"
			// gives 864000000000 ticks, one day, so the result is the local epoch plus one day.
			// Non-numeric input throws FormatException.
			long lTime = long.Parse (timeStamp + "0000000");
			TimeSpan toNow = new TimeSpan (lTime);
			return dateTimeStart.Add (toNow);
		} catch (Exception e) {
			throw;
		}



	}

	//时间转换，返回一个int
	//time为：2010-01-01 01:01
	public int DateTimeToStamp(DateTime time)
	{
		try {
			// This is the inverse of StampToDateTime, using the same local epoch, so a value
			// written by this method and read back by it returns the same instant to the second.
			DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime (new DateTime (1970, 1, 1));
			TimeSpan toNow = time - dateTimeStart;
			// The cast drops the fractional seconds; local midnight one day after the epoch gives
			// 86400.
			return (int)toNow.TotalSeconds;
		} catch (Exception e) {
			throw;
		}
	}








	public void SyncMagicPoint(){
		//同步到魔法喵中
		if (CryptoPrefs.GetInt("cat1_magic_count",0)>0) {
			// The marker on the magic button is shown only while free draws remain.
			UIRoot.Find("MainUI/cointool/magic/point").gameObject.SetActive(true);
		}else{
			UIRoot.Find("MainUI/cointool/magic/point").gameObject.SetActive(false);
		}
	}

	private void Start_Magic(){
		try {
			// The three reward slots are created together, so the presence of slot 0 stands for
			// all three.
			if(! CryptoPrefs.HasKey("cat1_magic_reward0")){
				//说明数据库中木有数行都不存在
				CryptoPrefs.SetInt("cat1_magic_reward0",0);
				CryptoPrefs.SetInt("cat1_magic_reward1",0);
				CryptoPrefs.SetInt("cat1_magic_reward2",0);
			}
			if(CryptoPrefs.HasKey("cat1_magic_time")){
				DateTime now=DateTime.Now;
				// The stored value is the local midnight written by DateTimeToStamp, read back
				// through StampToDateTime.
				DateTime oldday=StampToDateTime( CryptoPrefs.GetInt("cat1_magic_time",0).ToString());
				DateTime today=new DateTime(now.Year,now.Month,now.Day,0,0,0);
				double tdiff=(today-oldday).TotalSeconds;
				// Draws reset once today's midnight is at least a day after the stored one. For
				// example, a value stored for day D and a check at 10:00 on D+1 gives 86400, so
				// the count resets; a check later on day D gives 0 and leaves it.
				if(tdiff>=86400){
					//开始设置，当前系统时间
					DateTime curTime=DateTime.Now;
					DateTime midnight=new DateTime(curTime.Year,curTime.Month,curTime.Day,0,0,0);
					CryptoPrefs.SetInt("cat1_magic_time",DateTimeToStamp(midnight));
					//免费次数设置
					CryptoPrefs.SetInt("cat1_magic_count",2);
				}

			}else{
				// On first run the day starts now, with 2 free draws.
				DateTime curTime=DateTime.Now;
				DateTime midnight=new DateTime(curTime.Year,curTime.Month,curTime.Day,0,0,0);
				CryptoPrefs.SetInt("cat1_magic_time",DateTimeToStamp(midnight));
				CryptoPrefs.SetInt("cat1_magic_count",2);
			}
		} catch(Exception e) {
			throw;
		}
	}

	//显示魔法喵
	public void Show_Magic(){
		try {
			// The magic screen opens only while CatStateAnima is 0; otherwise the call does
			// nothing.
			if(_GameData.GetComponent<CatController>().CatStateAnima==0){
				//扭蛋
				UI_Interface[4].gameObject.SetActive(true);
				
				_GameData.GetComponent<AudioController>().PlayGameSound(10, 5f, false);
				magic_shade.gameObject.SetActive(true);
				got_magic_btn.gameObject.SetActive(false);
				magic_close.gameObject.SetActive(true);
				CloseMainAll();
				Open_Magic ();
				// IsBannerAD tracks whether the banner is shown, so HideBannerAD runs only once
				// per opening.
				if (IsBannerAD) {
					GamePay.GetInstance().HideBannerAD();
					IsBannerAD=false;
				}
			}
		} catch(Exception e) {
			throw;
		}
	}

	public void Close_Magic(){
		try {
			ManagerUI (0);
			_GameData.GetComponent<AudioController>().PlayGameSound(11, 5f, false);
			MainGameObject.SetActive(true);
			// Rewards taken on the magic screen may have changed item counts, so the food and toy
			// bars are rebuilt on close.
			SyncFoodItems();
			SyncToyCount();
			foreach (Transform child in UIRoot.Find("Shopping/Food/ShoppingTrolley")) {
				GameObject.Destroy(child.gameObject);
			}
			foreach (Transform child in UIRoot.Find("Shopping/Toy/ShoppingTrolley")) {
				GameObject.Destroy(child.gameObject);
			}
			// isfromplayroom is cleared after use, so UI_Interface[0] is hidden once per opening
			// from the play room.
			if(isfromplayroom==true){
				UI_Interface[0].gameObject.SetActive(false);
				isfromplayroom=false;
			}
			
			// IsBannerAD is set back to true here, after MyShowToast, pairing with the
			// HideBannerAD call in Show_Magic.
			if (IsBannerAD==false) {
					GamePay.GetInstance().MyShowToast();
					IsBannerAD=true;
			}
			
		} catch(Exception e) {
			throw;
		}
	}

	public void CloseMainAll() {
		MainGameObject.SetActive (false);
		
		UI_Interface [0].SetActive (false);
	}
	public void Open_Magic(){
		try {
			draw_magic_reward ();
			UIRoot.Find("MagicCat/CountText").gameObject.SetActive(true);
			magic_shade.gameObject.SetActive(true);
			// Invoke finds WaitCloseMagicShade by its string name, so renaming that method would
			// break the two-second hide.
			Invoke("WaitCloseMagicShade",2f);
			// The label shows the free draws left, read from cat1_magic_count at the time of the
			// call.
			if(IsChinese){
					UIRoot.Find("MagicCat/CountText").GetComponent<Text>().text="今天可以免费抽奖"+CryptoPrefs.GetInt("cat1_magic_count",0)+"次";
				}else{
					UIRoot.Find("MagicCat/CountText").GetComponent<Text>().text="Free prize drawing "+CryptoPrefs.GetInt("cat1_magic_count",0)+" times for today";
				}
		} catch(Exception e) {
			throw;
		}
	}
	private void WaitCloseMagicShade(){
		magic_shade.gameObject.SetActive(false);
	}

	//获得了道具，而关闭，魔法喵导致的重刷
	public void GotPropClose(){
		// Clears the old reward objects and resets all three reward slots to 0 before Open_Magic
		// draws a new set.
		DelMagicRewards ();
		got_magic_btn.gameObject.SetActive (false);
		magic_close.gameObject.SetActive (true);
		CryptoPrefs.SetInt("cat1_magic_reward0",0);
		CryptoPrefs.SetInt("cat1_magic_reward1",0);
		CryptoPrefs.SetInt("cat1_magic_reward2",0);
		Open_Magic ();
	}

	public void DelMagicRewards(){
		try {
			for(int i=0;i<magic_rewards.Count;i++){
				// Each reward object is destroyed, then the list is cleared, so it never holds
				// references to destroyed objects.
				Destroy(magic_rewards[i]);
				
			}
			magic_rewards.Clear();
		} catch(Exception e ) {
			throw;
		}
	}

	//如果选择了奖品，则显示另外两个奖品
	public void ShowEatherMagic(int selectid,int id){
		try {
			// flag separates the first non-chosen slot from the later ones. The first receives
			// selectid+1 mod 3 and every later one selectid+2 mod 3. For example, selectid=0 and
			// id=1 with three rewards give index 0 the value 1 and index 2 the value 2.
			int flag=0;//是否是已经为其他魔法赋值了
			for(int i=0;i<magic_rewards.Count;i++){

				// The slot at index id is the one the player chose, so it is left as it is.
				if(id!=i){
					if(flag==0){
						if(selectid==0){
							magic_rewards[i].GetComponent<magicreward>().ShowMagicRewardNoGet(1,id);
							flag=1;
						}else if(selectid==1){
							magic_rewards[i].GetComponent<magicreward>().ShowMagicRewardNoGet(2,id);
							flag=1;
						}else{
							magic_rewards[i].GetComponent<magicreward>().ShowMagicRewardNoGet(0,id);
							flag=1;
						}
					}else{
						if(selectid==0){
							magic_rewards[i].GetComponent<magicreward>().ShowMagicRewardNoGet(2,id);
						}else if(selectid==1){
							magic_rewards[i].GetComponent<magicreward>().ShowMagicRewardNoGet(0,id);
						}else{
							magic_rewards[i].GetComponent<magicreward>().ShowMagicRewardNoGet(1,id);
						}
					}
				}
				


			}
		} catch(Exception e) {
			throw;
		}
	}
}
