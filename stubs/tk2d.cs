// Stand-in for 2D Toolkit (tk2d): only the sprite colour, clip rect and text that the scripts set and read.
using UnityEngine;

public class tk2dSprite : Component { public Color color = Color.white; }
public class tk2dClippedSprite : Component { public Rect ClipRect; }
public class tk2dTextMesh : Component { public string text; }
public class tk2dSpriteCollectionData : Object { }
