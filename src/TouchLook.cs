/*
 * Turns this object by dragging the first touch, ignoring touches over the on-screen control
 * areas. A horizontal drag turns it around the Y axis and a vertical drag tilts it, scaled by
 * sensitivity and frame time.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Touch Look")]
public class TouchLook : MonoBehaviour {

	public bool invertY = false;
	public float sensitivityX = 100F;
	public float sensitivityY = 100F;
	public bool invertX = true;


	void Start() {
		sensitivityX = 4f;
		sensitivityY = 4f;
	
	}
	void Update () {
		
		if(Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Moved) {
			Vector3 pos = Input.mousePosition;

			Rect r = GUIHelper.screenRect(0.02f, 0.65f, 0.09f, 0.09f);
			float w = 22;
			float h = 30;

			if (Screen.width > 1200) {
				w = r.x+88+4;
				h = 60;
			} else if (Screen.width >= 800) {
				w = r.x + 44 + 2;
				h = 60;
			} else {
				w = r.x + 23;
				h = 30;
			}

			int space = (Screen.width-20)/6;
			int btnH = (Screen.height-20)/6;
			h = btnH;
			float max = Screen.width-(space/2);
			float maxH = Screen.height-btnH;
			if (pos.x < w) {
				return;
			} 
			if (pos.x > max) {
				return;
			}

			// Since maxH is Screen.height minus btnH, this drops touches in the bottom btnH
			// pixels. For a 620-pixel-high screen, btnH is 100 and only y from 100 to 520 turns
			// the view.
			if (pos.y < (Screen.height-maxH)) {
				return;
			}
			if (pos.y > Screen.height-h) {
				return;
			}

			Vector2 finger1 = Input.touches[0].deltaPosition;
			float X = finger1.x * sensitivityX * Time.deltaTime;
			// With invertX true by default the drag sign is kept, and otherwise it is reversed.
			X = invertX ? X : X * -1;
			float Y = finger1.y * sensitivityY * Time.deltaTime;
			Y = invertY ? Y : Y * -1;
			transform.localEulerAngles += new Vector3(Y, X, 0);

        }

	}
}
