/*
 * Plays the movie at the serialized path full screen through Handheld, using the inspector-set
 * background color, control mode (cancel on input by default) and scaling mode (fill by default).
 */
using UnityEngine;

public class PlayFullScreenMovie : MonoBehaviour {

	[SerializeField] private string path;

	[SerializeField] private Color bgColor = new Color (0, 0, 0);

	[SerializeField] private FullScreenMovieControlMode fullScreenMovieControlMode = FullScreenMovieControlMode.CancelOnInput;

	[SerializeField] private FullScreenMovieScalingMode fullScreenMovieScalingMode = FullScreenMovieScalingMode.Fill;

	public void Play () {
		Handheld.PlayFullScreenMovie (path, bgColor, fullScreenMovieControlMode, fullScreenMovieScalingMode);
	}
}
