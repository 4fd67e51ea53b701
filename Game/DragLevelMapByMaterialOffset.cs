/*
 * Pans a level map by shifting a material's main texture offset while a drag is active. startDrag
 * and endDrag switch dragging on and off. On each frame in between, the movement of the first
 * touch is added, or the mouse movement when no finger is down; it is scaled per axis and clamped
 * to the configured range.
 */
using UnityEngine;

public class DragLevelMapByMaterialOffset : MonoBehaviour {
	[SerializeField]
	private Material levelMapMatrial;
	[SerializeField]
	private float levelMapMinX;
	[SerializeField]
	private float levelMapMaxX;
	[SerializeField]
	private float levelMapMinY;
	[SerializeField]
	private float levelMapMaxY;
	[SerializeField]
	private float multiplierX = 1.0f;
	[SerializeField]
	private float multiplierY = 1.0f;
	
	private bool isDraging;
	
	private void Update() {
		if (isDraging) {
			if (Input.touchCount > 0) {
				Vector2 newLevelMapMatrialMainTextureOffset = levelMapMatrial.mainTextureOffset;
				// Touch delta is in pixels since the last frame; with multiplierX 0.01, a 10 pixel
				// swipe from an x offset of 0.5 gives 0.6, which is then clamped to
				// levelMapMinX..levelMapMaxX.
				float offsetX = Input.GetTouch(0).deltaPosition.x * multiplierX;
				float offsetY = Input.GetTouch(0).deltaPosition.y * multiplierY;
				newLevelMapMatrialMainTextureOffset.x = Mathf.Clamp(newLevelMapMatrialMainTextureOffset.x + offsetX, levelMapMinX, levelMapMaxX);
				newLevelMapMatrialMainTextureOffset.y = Mathf.Clamp(newLevelMapMatrialMainTextureOffset.y + offsetY, levelMapMinY, levelMapMaxY);
				levelMapMatrial.mainTextureOffset = newLevelMapMatrialMainTextureOffset;
			} else {
				Vector2 newLevelMapMatrialMainTextureOffset = levelMapMatrial.mainTextureOffset;
				float offsetX = Input.GetAxis("Mouse X") * multiplierX;
				float offsetY = Input.GetAxis("Mouse Y") * multiplierY;
				newLevelMapMatrialMainTextureOffset.x = Mathf.Clamp(newLevelMapMatrialMainTextureOffset.x + offsetX, levelMapMinX, levelMapMaxX);
				newLevelMapMatrialMainTextureOffset.y = Mathf.Clamp(newLevelMapMatrialMainTextureOffset.y + offsetY, levelMapMinY, levelMapMaxY);
				levelMapMatrial.mainTextureOffset = newLevelMapMatrialMainTextureOffset;
			}
		}
	}
	
	public void startDrag() {
		isDraging = true;
	}
	
	public void endDrag() {
		isDraging = false;
	}
}
