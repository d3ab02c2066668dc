// A small replacement for NGUI's widgets and localization, which no registry serves.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = new Color(1, 1, 1, 1);
}

public class UILabel : UIWidget {
	public string text;
}

public class UISprite : UIWidget {
}

public static class Localization {
	// The key-to-text table, filled by the caller.
	public static Dictionary<string, string> table = new Dictionary<string, string>();

	public static string Get(string key) {
		string text;
		return table.TryGetValue(key, out text) ? text : key;
	}
}
