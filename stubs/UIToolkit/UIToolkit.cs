// Stand-in for the UIToolkit UI kit (Prime31): UIToolkit, the sprite manager a UI is built on, a
// component on the UI's object (in a prefab or added in code). It keeps the sprites and buttons added
// to it; each frame, unless useOutsideTouchControl is set, it raises onTouchUpInside of each shown,
// enabled button that the host pressed (while isTouchActive) (by the button's name, image or label, through
// UnityHost.Engine.TakePress), and it advances its elements' animations in real time. Its atlas is
// blank: every image has a blank frame of the engine stand-in's blank texture size. Nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityHost;

public class UIToolkit : MonoBehaviour
{
	List<UISprite> elements;
	List<UIAnimation> animations;
	/// <summary>Off: no toolkit takes touches.</summary>
	public static bool isTouchActive = true;
	public bool useOutsideTouchControl;
	public bool mybool;
	public string texturePackerConfigName;
	public Material material;
	public readonly BlankAtlas textureDetails = new BlankAtlas();

	void Awake()
	{
		// Made here, not where declared, so that an instantiated copy does not share its prefab's lists.
		elements = new List<UISprite>();
		animations = new List<UIAnimation>();
		material = new Material();
	}

	public UISprite addSprite(string filename, int xPos = 0, int yPos = 0, int depth = 1)
	{
		var sprite = new UISprite(this, filename, xPos, yPos, depth);
		addElement(sprite);
		return sprite;
	}

	/// <summary>A sprite stretched to the size given, tinted with the colour.</summary>
	public UISprite createBackground(string filename, float width, float height, int depth = 1)
	{
		return createBackground(filename, width, height, Color.white, depth);
	}

	public UISprite createBackground(string filename, float width, float height, Color color, int depth)
	{
		UISprite sprite = addSprite(filename, 0, 0, depth);
		sprite.setSize(width, height);
		sprite.color = color;
		return sprite;
	}

	/// <summary>Reads the atlas named by texturePackerConfigName; the atlas is blank here.</summary>
	public void loadTextureAndPrepareForUse()
	{
	}

	public List<ITouchable> touchableSprites
	{
		get { return elements.OfType<ITouchable>().ToList(); }
	}

	internal void addElement(UISprite sprite)
	{
		elements.Add(sprite);
	}

	internal void removeElement(UISprite sprite)
	{
		elements.Remove(sprite);
		sprite.parentUIObject = null;
	}

	internal void addAnimation(UIAnimation animation)
	{
		animations.Add(animation);
	}

	void Update()
	{
		if (isTouchActive && !useOutsideTouchControl)
			foreach (UIButton button in elements.OfType<UIButton>().ToList())
				if (!button.hidden && !button.disabled && Engine.TakePress(button.pressNames.ToArray()))
					button.touchUpInside();
		foreach (UIAnimation animation in animations.ToList())
			if (animation.advance(Time.unscaledDeltaTime))
				animations.Remove(animation);
	}

	/// <summary>The frames of the toolkit's atlas by image name: blank frames here.</summary>
	public class BlankAtlas
	{
		public UITextureInfo this[string filename]
		{
			get
			{
				Texture blank = new Texture();
				UITextureInfo info = new UITextureInfo();
				info.frame = new Rect(0f, 0f, blank.width, blank.height);
				info.sourceSize = new Vector2(blank.width, blank.height);
				return info;
			}
		}
	}

	/// <summary>The angles of the kit's 3D view; the wave level's score screen levels it.</summary>
	public static float angleH1, angleV1;
	public bool UnloadThenLoadTextures;

	/// <summary>Sets the atlas texture's filtering before use; the atlas is blank here.</summary>
	public void _setTextureProperties()
	{
	}

	readonly List<UITextInstance> texts = new List<UITextInstance>();

	internal void addText(UITextInstance text)
	{
		texts.Add(text);
	}

	/// <summary>For the host to read, as Engine.Labels: the images of the toolkit's sprites and its texts that are shown now.</summary>
	public List<string> shown
	{
		get { return elements.Where(e => !e.hidden).Select(e => e.filename).Concat(texts.Where(t => !t.hidden).Select(t => t.text)).ToList(); }
	}

	/// <summary>The texts the toolkits in the scene show, for the host to read off the screen.</summary>
	public static List<string> shownTexts
	{
		get { return FindObjectsOfType<UIToolkit>().SelectMany(k => k.texts).Where(t => !t.hidden).Select(t => t.text).ToList(); }
	}

	/// <summary>The atlas texture the toolkit draws from: its material's.</summary>
	public Texture textureMain
	{
		get { return material != null ? material.mainTexture : null; }
	}

	/// <summary>Draws from the same atlas as the toolkit given.</summary>
	public void setTextureProperties(UIToolkit other)
	{
		material = other.material;
		texturePackerConfigName = other.texturePackerConfigName;
	}

	/// <summary>Set to drop the touch under way (a scroll began); the host's presses are single taps.</summary>
	public bool cancelTouch;
}
