/*
 * Decides which promotional buttons the main and living-room UI show, using saved flags in
 * CryptoPrefs and PlayerPrefs plus switches read from the Android activity. GiftRateShow sets the
 * Rate button first, then the OverflowGift, setting and TheFristCharge buttons, and stacks the
 * last two at x 804 so the visible ones close up gaps. GetSwitch and ShowCannotPay are static
 * bridges into the current Android activity, and GetSwitch answers true on any other platform.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class GameRoot : MonoBehaviour {

	public void GiftRateShow(){
		// The Rate button is hidden once the rate reward key exists, when RateInThis is set, or
		// when the 5star PlayerPrefs value is non-zero; only when none of these holds does the
		// showMarket switch decide.
		if (CryptoPrefs.HasKey ("cat1_rate_reward")) {
			UIRoot.Find ("MainUI/Rate").gameObject.SetActive (false);
		} else {
			if (RateInThis) {
				UIRoot.Find ("MainUI/Rate").gameObject.SetActive (false);
			} else {
				if (PlayerPrefs.GetInt ("5star", 0) == 0) {
					UIRoot.Find ("MainUI/Rate").gameObject.SetActive (GetSwitch("showMarket"));
				} else {
					UIRoot.Find ("MainUI/Rate").gameObject.SetActive (false);
				}
			}
		}

		// Slots run from y -200 up through -31 to 134, 165 apart; a shown OverflowGift pushes
		// setting and TheFristCharge up one slot, and a hidden setting lets TheFristCharge drop
		// into its slot. For example, gift shown, setting hidden and no first-charge key puts
		// TheFristCharge at -31.
		if (CryptoPrefs.HasKey ("cat1_overflow_gift")) {
			UIRoot.Find ("livingroom/OverflowGift").gameObject.SetActive (false);
			if (CryptoPrefs.HasKey ("cat1_discount_onepay")) {
				// setting is hidden only when both discount values equal 1; without the onepay key
				// it stays visible.
				if (CryptoPrefs.GetInt ("cat1_discount_onepay") == 1 && CryptoPrefs.GetInt ("cat1_discount_twopay") == 1) {
					UIRoot.Find ("livingroom/setting").gameObject.SetActive (false);
					if (CryptoPrefs.HasKey ("cat1_fristcharge_gift")) {
						UIRoot.Find ("livingroom/TheFristCharge").gameObject.SetActive (false);
					} else {
						UIRoot.Find ("livingroom/TheFristCharge").gameObject.SetActive (true);
						UIRoot.Find ("livingroom/TheFristCharge").localPosition = new Vector3 (804f, -200f, 0f);
					}
				} else {
					UIRoot.Find ("livingroom/setting").gameObject.SetActive (true);
					UIRoot.Find ("livingroom/setting").localPosition = new Vector3 (804f, -200f, 0f);
					if (CryptoPrefs.HasKey ("cat1_fristcharge_gift")) {
						UIRoot.Find ("livingroom/TheFristCharge").gameObject.SetActive (false);
					} else {
						UIRoot.Find ("livingroom/TheFristCharge").gameObject.SetActive (true);
						UIRoot.Find ("livingroom/TheFristCharge").localPosition = new Vector3 (804f, -31f, 0f);
					}
				}
			} else {
				UIRoot.Find ("livingroom/setting").gameObject.SetActive (true);
				UIRoot.Find ("livingroom/setting").localPosition = new Vector3 (804f, -200f, 0f);
				if (CryptoPrefs.HasKey ("cat1_fristcharge_gift")) {
					UIRoot.Find ("livingroom/TheFristCharge").gameObject.SetActive (false);
				} else {
					UIRoot.Find ("livingroom/TheFristCharge").gameObject.SetActive (true);
					UIRoot.Find ("livingroom/TheFristCharge").localPosition = new Vector3 (804f, -31f, 0f);
				}
			}
		} else {
			UIRoot.Find ("livingroom/OverflowGift").gameObject.SetActive (true);
			if (CryptoPrefs.HasKey ("cat1_discount_onepay")) {
				if (CryptoPrefs.GetInt ("cat1_discount_onepay") == 1 && CryptoPrefs.GetInt ("cat1_discount_twopay") == 1) {
					UIRoot.Find ("livingroom/setting").gameObject.SetActive (false);
					if (CryptoPrefs.HasKey ("cat1_fristcharge_gift")) {
						UIRoot.Find ("livingroom/TheFristCharge").gameObject.SetActive (false);
					} else {
						UIRoot.Find ("livingroom/TheFristCharge").gameObject.SetActive (true);
						UIRoot.Find ("livingroom/TheFristCharge").localPosition = new Vector3 (804f, -31f, 0f);
					}
				} else {
					UIRoot.Find ("livingroom/setting").gameObject.SetActive (true);
					UIRoot.Find ("livingroom/setting").localPosition = new Vector3 (804f, -31f, 0f);
					if (CryptoPrefs.HasKey ("cat1_fristcharge_gift")) {
						UIRoot.Find ("livingroom/TheFristCharge").gameObject.SetActive (false);
					} else {
						UIRoot.Find ("livingroom/TheFristCharge").gameObject.SetActive (true);
						UIRoot.Find ("livingroom/TheFristCharge").localPosition = new Vector3 (804f, 134f, 0f);
					}
				}
			} else {
				UIRoot.Find ("livingroom/setting").gameObject.SetActive (true);
				UIRoot.Find ("livingroom/setting").localPosition = new Vector3 (804f, -31f, 0f);
				if (CryptoPrefs.HasKey ("cat1_fristcharge_gift")) {
					UIRoot.Find ("livingroom/TheFristCharge").gameObject.SetActive (false);
				} else {
					UIRoot.Find ("livingroom/TheFristCharge").gameObject.SetActive (true);
					UIRoot.Find ("livingroom/TheFristCharge").localPosition = new Vector3 (804f, 134f, 0f);
				}
			}
		}
	}

	/// <summary>
	/// On Android this asks the current activity's Java GetSwitch method through JNI; any other
	/// platform, the editor included, gets true, so every switched feature shows.
	/// </summary>
	public static bool GetSwitch(string keyCode){
		if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");//由类的路径构造类
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			return jo.Call<bool> ("GetSwitch", keyCode);
		} else {
			return true;
		}

	}
	/// <summary>
	/// On Android this calls the static ShowCannotPay of the activity's class; elsewhere nothing
	/// happens.
	/// </summary>
	public static void ShowCannotPay(){
		if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");//由类的路径构造类
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			jo.CallStatic ("ShowCannotPay");
		} 
	}
}
