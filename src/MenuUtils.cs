/*
 * Static helpers that show and hide the platform's large spinning activity indicator.
 */
using UnityEngine;

public class MenuUtils {
	public static void StartActivityIndicator() {
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}

	public static void StopActivityIndicator() {
		Handheld.StopActivityIndicator();
	}
}
