/*
 * Pans a level map by moving a transform's local position while a drag is active. Between
 * startDrag and endDrag, each frame adds the first touch's movement, or the mouse axes when no
 * finger is down, times a per-axis multiplier, clamped to the min and max bounds.
 */
using UnityEngine;

public class DragLevelMapByTransformPosition : MonoBehaviour {
	[SerializeField]
	private Transform levelMapTransform;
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
				// Only x and y are written back, so the map keeps its local z; for example, x 100
				// plus a 20 pixel swipe at multiplier 1 gives 120 before clamping.
				Vector3 newLevelMapTransformPosition = levelMapTransform.localPosition;
				float offsetX = Input.GetTouch(0).deltaPosition.x * multiplierX;
				float offsetY = Input.GetTouch(0).deltaPosition.y * multiplierY;
				newLevelMapTransformPosition.x = Mathf.Clamp(newLevelMapTransformPosition.x + offsetX, levelMapMinX, levelMapMaxX);
				newLevelMapTransformPosition.y = Mathf.Clamp(newLevelMapTransformPosition.y + offsetY, levelMapMinY, levelMapMaxY);
				levelMapTransform.localPosition = newLevelMapTransformPosition;
			} else {
				Vector3 newLevelMapTransformPosition = levelMapTransform.localPosition;
				float offsetX = Input.GetAxis("Mouse X") * multiplierX;
				float offsetY = Input.GetAxis("Mouse Y") * multiplierY;
				newLevelMapTransformPosition.x = Mathf.Clamp(newLevelMapTransformPosition.x + offsetX, levelMapMinX, levelMapMaxX);
				newLevelMapTransformPosition.y = Mathf.Clamp(newLevelMapTransformPosition.y + offsetY, levelMapMinY, levelMapMaxY);
				levelMapTransform.localPosition = newLevelMapTransformPosition;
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
