// Stand-in for NGUI's UISprite and UIAtlas: a sprite keeps its sprite name and atlas (and, as a UIWidget, its colour); nothing is drawn.
using UnityEngine;

public class UISprite : UIWidget
{
    public string spriteName;
    public UIAtlas atlas;
}

public class UIAtlas : MonoBehaviour
{
}
