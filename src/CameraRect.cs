/*
 * Rescales the assigned camera once, on wake, so that a layout designed at width by hight fits the
 * device screen. It scales orthographic size in the Main scene and field of view in other scenes.
 */
using UnityEngine;

public class CameraRect : MonoBehaviour {

	public Camera camera;

	public float width = 1242f;

	public float hight = 2208f;

		void Awake () {
		
				float rectAspect = width / hight;
		
				//画面の縦横比
		float screenAspect = (Screen.width * 1.0f) / Screen.height;
		
		//二つの比率から倍率
		float pix = rectAspect / screenAspect; //求めた向いてる方向の比率
		float fPix = 1.0f;
		
		// Taller screens scale the view up; for example, a screen ratio of 0.5 against 0.5625
		// gives fPix 1.125.
		if(rectAspect > screenAspect){
			
			fPix = rectAspect / screenAspect;
			
			if(Application.loadedLevelName == "Main"){
				
				camera.orthographicSize *= fPix;
				
			}
			else{
				
						camera.fieldOfView *= fPix;
				
			}
			
		}
		
		else if(rectAspect < screenAspect){
			
			fPix = rectAspect / screenAspect;
			
			if(Application.loadedLevelName == "Main"){
				
				camera.orthographicSize *= fPix;
				
				
				// On wider screens fPix is below 1, so the size shrinks, but never below 2.
				if(camera.orthographicSize < 2f){
					
					camera.orthographicSize = 2f;
					
				}
				
			}
			else{
				
					camera.fieldOfView *= fPix;
				
			}
			
		}
		
		
		Debug.Log(fPix + " + " + rectAspect + " > " + screenAspect);
		}

}
