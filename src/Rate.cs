/*
 * Opens the app's store listing through a market URL so the player can rate it.
 */
using UnityEngine;

public static class Rate
{

	public static void rate_app_on_store ()
	{
		Application.OpenURL ("market://details?id=com.exampledev.schiffbruch");
	}

}
