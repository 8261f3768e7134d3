// Stand-in for NGUI's widgets: the members the scripts set. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour { public string text; }
public class UI2DSprite : MonoBehaviour { public Sprite sprite2D; }
