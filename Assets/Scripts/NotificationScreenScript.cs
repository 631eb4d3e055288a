using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's popup screen, on the Notification prefab: an info popup (CONTINUE), a confirm popup
/// (YES / NO), a reward popup (COLLECT), the rewarded-video popup, the out-of-energy screen, and a
/// lone button. A popup's button closes it (it shrinks away, then the object is destroyed) and runs
/// the caller's action, if one was given. instance is the popup that is up; notificationType is
/// set by the callers.
/// </summary>
public class NotificationScreenScript : MonoBehaviour
{
	public static NotificationScreenScript instance;
	public static string playername = "";
	static readonly List<NotificationScreenScript> shown = new List<NotificationScreenScript>();

	/// <summary>Popups up now.</summary>
	public static int popupcount
	{
		get
		{
			shown.RemoveAll(p => !p);
			return shown.Count;
		}
	}

	public NotificationScreenTypes notificationType;
	public bool destroyStarted;

	UIToolkit buttonToolkit;
	UIToolkit textToolkit;
	UIText headerFont, messageFont, buttonFont;
	UISprite panel;

	void Awake()
	{
		buttonToolkit = transform.Find("ButtonToolkit").GetComponent<UIToolkit>();
		textToolkit = transform.Find("TextToolkit").GetComponent<UIToolkit>();
		headerFont = new UIText(textToolkit, "Days_42", "Days_42.png");
		messageFont = new UIText(textToolkit, "Days_24", "Days_24.png");
		buttonFont = new UIText(textToolkit, "Days_28C", "Days_28C.png");
	}

	public void infoPopup(string header, string message, Action onContinue)
	{
		showPanel(header, message);
		addButton("CONTINUE", 0.35f, onContinue);
	}

	public void confirmPopup(string header, string message, Action onYes)
	{
		showPanel(header, message);
		addButton("NO", 0.1f, null);
		addButton("YES", 0.6f, onYes);
	}

	/// <summary>Shows the reward; the caller's action grants it.</summary>
	public void rewardPopup(string header, string message, int amount, MessageWithColor[] colouredParts, Action onCollect)
	{
		showPanel(header, message);
		foreach (MessageWithColor part in colouredParts)
		{
			UITextInstance coloured = messageFont.addTextInstance(part.message, 0, 0, 1f, 0, part.color);
			coloured.parentUIObject = panel;
			coloured.positionFromCenter(0.1f, 0f);
		}
		showAmount("Coin icon.png", amount);
		addButton("COLLECT", 0.35f, onCollect);
	}

	/// <summary>
	/// The rewarded video's popup: rewardType 1 is cash (coins), 2 is energy. With collect, COLLECT
	/// grants the amount shown; without, it offers the video: WATCH shows it, NO THANKS closes.
	/// </summary>
	public void rewardingvideoPopup(string header, string message, int amount, int rewardType, bool collect)
	{
		showPanel(header, message);
		showAmount(rewardType == 2 ? "Energy icon.png" : "Cash icon.png", amount);
		if (collect)
		{
			addButton("COLLECT", 0.35f, delegate
			{
				if (rewardType == 1)
					GlobalScript.Cash += amount;
				else if (rewardType == 2)
					GlobalScript.energy += amount;
				GlobalScript.savedata(false);
			});
		}
		else
		{
			addButton("NO THANKS", 0.1f, null);
			addButton("WATCH", 0.6f, delegate { EvnoRenAds.Instance.ShowRewardBasedVideo(); });
		}
	}

	public void energyScreen()
	{
		showPanel("OUT OF ENERGY", "You do not have enough energy to play.\nEnergy refills over time.");
		showAmount("Energy icon.png", GlobalScript.energy);
		addButton("OK", 0.35f, null);
	}

	/// <summary>A lone button on the screen, not a popup: pressing it hides it and runs the action.</summary>
	public void createButton(string label, Action onPress)
	{
		UIButton button = UIButton.create(buttonToolkit, "Button.png", "Button pressed.png", 0, 0);
		button.Name = label;
		button.positionFromBottom(0.05f);
		UITextInstance text = buttonFont.addTextInstance(label, 0, 0);
		text.parentUIObject = button;
		text.positionCenter();
		button.onTouchUpInside += delegate
		{
			if (button.hidden)
				return;
			button.hidden = true;
			text.hidden = true;
			onPress();
		};
	}

	void showPanel(string header, string message)
	{
		instance = this;
		shown.Add(this);
		panel = buttonToolkit.addSprite("Popup panel.png", 0, 0, 2);
		panel.positionCenter();
		UITextInstance title = headerFont.addTextInstance(header, 0, 0);
		title.parentUIObject = panel;
		title.positionFromTop(0.08f);
		UITextInstance body = messageFont.addTextInstance(message, 0, 0);
		body.parentUIObject = panel;
		body.positionFromTop(0.3f);
		panel.scaleFromTo(0.3f, Vector3.one * 0.5f, Vector3.one, Easing.Exponential.easeOut);
	}

	void showAmount(string icon, int amount)
	{
		UISprite sprite = buttonToolkit.addSprite(icon, 0, 0);
		sprite.parentUIObject = panel;
		sprite.positionFromTopLeft(0.55f, 0.4f);
		UITextInstance text = messageFont.addTextInstance(amount.ToString(), 0, 0);
		text.parentUIObject = panel;
		text.positionFromTopLeft(0.55f, 0.5f);
	}

	void addButton(string label, float fromLeft, Action onPress)
	{
		UIButton button = UIButton.create(buttonToolkit, label.ToLower() + " button.png", label.ToLower() + " button pressed.png", 0, 0);
		button.Name = label;
		button.parentUIObject = panel;
		button.positionFromTopLeft(0.75f, fromLeft);
		UITextInstance text = buttonFont.addTextInstance(label, 0, 0);
		text.parentUIObject = button;
		text.positionCenter();
		button.onTouchUpInside += delegate
		{
			if (destroyStarted)
				return;
			close();
			if (onPress != null)
				onPress();
		};
	}

	void close()
	{
		destroyStarted = true;
		panel.scaleTo(0.2f, Vector3.zero, Easing.Exponential.easeIn).onComplete += delegate
		{
			Destroy(gameObject);
		};
	}

	void OnDestroy()
	{
		shown.Remove(this);
		if (instance == this)
			instance = null;
	}
}
