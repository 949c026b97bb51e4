// Stand-in for NGUI (not served by any registry): the two widget values the scripts set.
using UnityEngine;

public class UISprite : Component {
	public string spriteName;
}

public class UISlider : Component {
	public float value;
}
