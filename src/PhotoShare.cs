/*
 * Takes a picture of the 3D scene and saves it to disk. Photo3 copies the main camera's pose and
 * field of view to the photo camera and starts CaptureByCamera, which waits for the frame to end,
 * renders that camera into a screen-sized texture, keeps the PNG bytes, shows the Photo panel and
 * asks GameRoot for the share reward. SavePhoto later writes those stored bytes, so it needs a
 * capture to have run first.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine.UI;

public class PhotoShare : MonoBehaviour {
	public Camera maincamera;
	public Camera photocamera;
	public RawImage showphoto;
	public GameObject _GameDate;
	Transform _UIRoot;
	GameObject PhotoUI;
	public string PicturePath;
	private byte[] Picturebyte;

	void Awake(){
		_UIRoot = GameObject.Find ("Canvas").transform;
		PhotoUI = _UIRoot.Find("Photo").gameObject;
		// Seeding the counter at 0 makes the first save CatPhoto1.png.
		if (!CryptoPrefs.HasKey ("cat1_photo_id")) {
			CryptoPrefs.SetInt ("cat1_photo_id", 0);
		}
	}

	private IEnumerator CaptureByCamera(Camera mCamera, Rect mRect)
	{
		yield return new WaitForEndOfFrame();
		RenderTexture mRender = new RenderTexture((int)mRect.width,
			(int)mRect.height, 0);
		mRender.depth = 24;
		mCamera.targetTexture = mRender;
		mCamera.Render();
		// ReadPixels copies from RenderTexture.active, so the render target is made active first,
		// and both links are cleared afterwards so rendering and later reads go back to the
		// screen.
		RenderTexture.active = mRender;
		Texture2D mTexture = new Texture2D((int)mRect.width, (int)mRect.height,
			TextureFormat.RGB24, false);
		mTexture.ReadPixels(mRect, 0, 0);
		mTexture.Apply();
		mCamera.targetTexture = null;
		RenderTexture.active = null;
		Destroy(mRender);

		Picturebyte = mTexture.EncodeToPNG ();
		PhotoUI.gameObject.SetActive (true);
		showphoto.texture = mTexture;
		photocamera.gameObject.SetActive (false);
		_GameDate.GetComponent<GameRoot> ().ShareOrRateReward ();
	}

	public void Photo3()
	{
		photocamera.gameObject.SetActive (true);
		photocamera.transform.position = maincamera.transform.position;
		photocamera.transform.rotation = maincamera.transform.rotation;
		photocamera.fieldOfView = maincamera.fieldOfView;
		StartCoroutine(CaptureByCamera(photocamera,
			new Rect(Screen.width * 0 , Screen.height * 0,
				Screen.width * 1 , Screen.height * 1)));
		_GameDate.GetComponent<AudioController> ().PlayGameSound (1, 5f, false);
		_GameDate.GetComponent<GameRoot> ().GetStepAD ();
	}
	public void SavePhoto(){
		try{
			// The photo id goes up before the write, so each save gets a new name such as
			// CatPhoto1.png, then CatPhoto2.png. A failed write still uses up the number.
			if (PicturePath != String.Empty) {
				if (!Directory.Exists (PicturePath)) {
					Directory.CreateDirectory (PicturePath);
				}
				// PicturePath is joined without a separator, so it must end with one.
				string filenamepath = PicturePath + "CatPhoto" + (CryptoPrefs.GetInt ("cat1_photo_id") + 1) + ".png";
				CryptoPrefs.SetInt ("cat1_photo_id", CryptoPrefs.GetInt ("cat1_photo_id") + 1);//文件夹内照片数量可用于将来图片的最大长度计数
				File.WriteAllBytes (filenamepath, Picturebyte);
				GamePay.GetInstance ().SyncPhoto (filenamepath);
				GameObject.Find("GameData").GetComponent<AudioController> ().PlayGameSound (70, 5f, false);
			}
		} catch (Exception ){
			throw;
		}
	}

	public void ClosePhoto(){
		PhotoUI.gameObject.SetActive (false);
	}

}
