/*
 * Draws a full-screen black 1x1 texture whose alpha cnt starts at 1 and drops 0.01 per OnGUI call.
 * Once cnt goes below 0, it destroys the texture and the object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FadeIn : MonoBehaviour
{
	private Texture2D texture;
	
	// true:フェードイン、false:フェードアウト
	private bool flag = true;
	
	// 透明度
	private float cnt = 1.0f; 

	void Awake()
	{
		// The texture is made in Awake so it exists before the first OnGUI.
		texture = new Texture2D(1 ,1);
	}

	void OnGUI()
	{
		texture.SetPixel(0, 0, new Color(0, 0, 0, cnt));
		texture.Apply();
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texture);
		if (flag) {
			// OnGUI can run several times per frame, so the fade is counted in calls, about 100,
			// not in seconds.
			cnt -= 0.01f;
			if (cnt < 0.0f) {
				flag = false;
				Destroy (texture);
				Destroy (gameObject);
			}
		} else {
			cnt += 0.01f;
			if (cnt > 1.0f) {
				flag = true;
				Destroy (texture);
				Destroy (gameObject);
			}
		} 
	}
	void OnApplicationQuit () {
		// The texture is released again on quit, since it is only destroyed otherwise once the
		// fade ends.
		Destroy (texture);
	}
}
