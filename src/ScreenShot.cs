/*
 * Whenever Space is pressed, saves a PNG screenshot under the data path, named by the current
 * local time.
 */
using UnityEngine;
using System;

public class ScreenShot : MonoBehaviour {

	string format;

	void Start () {
		// 年月日時分秒 ⇒ 2014-09-13-18-22-11 みたいになる
		format = "yyyy-MM-dd-HH-mm-ss";
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Space)) {
			Application.CaptureScreenshot(
				"" +
				// 起点となるパス（Name ディレクトリ以下に出力する場合）
				Application.dataPath + "/" +
				// PNG形式でファイルに保存
				DateTime.Now.ToString(format) + ".png" 
				);
		}
	}

}
