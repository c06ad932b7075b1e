/*
 * Sets the CanvasScaler on this object to match height (1) when Screen.width / Screen.height is at
 * least 1920/1080, about 1.78, and to match width (0) when the ratio is below that.
 */
using UnityEngine;
using UnityEngine.UI;

public class maincamerafit : MonoBehaviour {

    // Use this for initialization
    void Start () {
        float standradHeight = 1920.0f;
        float standradWidth = 1080.0f;
        float playerDeviceHeight =0f;
        float playerDeviceWidth =0f;
        float phoneHeightWithStandrad =0f;

        //1920*1080
        playerDeviceHeight= Screen.width;
        playerDeviceWidth = Screen.height;

        float standardRatio = standradHeight / standradWidth;
        float playerRatio = playerDeviceHeight / playerDeviceWidth;

        // For example, 1024x768 gives 1.33, which is below 1.78, so matchWidthOrHeight becomes 0;
        // 2400x1080 gives 2.22 and leaves it at 1. Only the zero test on phoneHeightWithStandrad
        // is used afterwards.
        if (playerRatio<standardRatio)
        {
            phoneHeightWithStandrad = standardRatio / playerRatio;
        }

       CanvasScaler _canvasScaler = this.transform.GetComponent<CanvasScaler>();
        if (phoneHeightWithStandrad == 0.0f)
        {
            _canvasScaler.matchWidthOrHeight = 1.0f;
        }else 
        {
            _canvasScaler.matchWidthOrHeight = 0.0f;
        }
    }
}
