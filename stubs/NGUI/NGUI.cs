// Stand-ins for the NGUI widgets the scripts use, with only the members they set or read.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public class UISprite : MonoBehaviour
{
}

public class UIAnchor : MonoBehaviour
{
	public Camera uiCamera;
}

public class TweenAlpha : MonoBehaviour
{
}
