// Stand-in for the sharing plug-in (Ultimate Mobile share utility): only the members the game's scripts call.
using UnityEngine;

public static class UM_ShareUtility
{
	static void Log(string where, string text, Texture2D tex) =>
		Debug.Log("[Share] " + where + ": " + text + " + " + (tex == null ? "no texture" : "texture " + tex.width + "x" + tex.height));

	public static void FacebookShare(string text, Texture2D tex = null) => Log("Facebook", text, tex);
	public static void TwitterShare(string text, Texture2D tex = null) => Log("Twitter", text, tex);
	public static void WhatsappShare(string text, Texture2D tex) => Log("Whatsapp", text, tex);
	public static void ShareMedia(string caption, string message, Texture2D tex = null) => Log("Media", caption + " / " + message, tex);
}
