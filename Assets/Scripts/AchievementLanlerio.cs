/*
 * Builds a modal achievements window entirely in code when the component starts, and tears it down
 * when its close button is tapped. Start borrows texture settings from WeaponReccomend.instance
 * and switches every UIToolkit it finds to outside touch control, recording each one's previous
 * flag. It then lays out a backdrop, title, close button and a scrollable list. The list holds
 * three hidden row sprites, and column1 fills each row with two entries, indexing the parallel
 * name arrays by a running count. The field a chooses which reward controls every entry gets, and
 * closing destroys the window and restores the recorded touch flags.
 */
using UnityEngine;
using System;
using System.Security;
using System.Security.Cryptography;


/// <summary>
/// Shows the achievements window
/// </summary>
public class AchievementLanlerio : MonoBehaviour
{

    public UIToolkit Toolkit1;
    public UIToolkit Toolkit2; 
    public UIToolkit textToolkit;
	/// <summary>
	/// Read by the switch in column1: 0 adds a claim button and coin reward, 1 a coin reward only,
	/// 2 a share button with completion text, and any other value adds none of these.
	/// </summary>
	public int a;
	UIText text1;
	UIText text3;
	private UIButton crossButton;
	private UIButton claimButton;
	private UIButton shareButton;
	/// <summary>
	/// Reused by every column1 call, so after Start it holds only the last entry's four stars;
	/// rankBarBack behaves the same way.
	/// </summary>
	UISprite[] Star=new UISprite[4];
	UISprite rankBarBack;
	/// <summary>
	/// kitstouch[i] stores the useOutsideTouchControl value that toolkits[i] had before the window
	/// opened; the two arrays are matched by index.
	/// </summary>
	private bool[] kitstouch;
	private UnityEngine.Object[] toolkits;
	/// <summary>
	/// Both arrays need at least six items, one per entry, because column1 indexes them with count
	/// 0 to 5.
	/// </summary>
	string[] packnames=new string[]{"Massive Vaults","Great Explorer","Budding Commander","Big Step Up","Tidy Up","Rain of Arrows"};
	string[] subpacknames=new string[]{"Upgrade to Level 5.","Win 30 Points.","Step up the rank.","Upgrade to Level 5.","Remove any 10 hurdles.","Unlock the ranks."};
	UIScrollableVerticalLayout vscroll;

	/// <summary>
	/// Text scale applied only when the screen is exactly 960x540.
	/// </summary>
	float b=1.3f;
		void Start()
		{
			// Crossed on purpose or not, Toolkit1 takes its texture settings from the
			// recommendation window's Toolkit2, and Toolkit2 from its Toolkit1.
			Toolkit1.setTextureProperties (WeaponReccomend.instance.Toolkit2);
			Toolkit2.setTextureProperties (WeaponReccomend.instance.Toolkit1);
			textToolkit.setTextureProperties (WeaponReccomend.instance.textToolkit);
			// Must run before the next two lines: it sets every toolkit it finds to outside touch
			// control, and the next two lines turn that off again for this window's own toolkits
			// so its buttons still respond.
			disableToolkitTouches ();
			Toolkit1.useOutsideTouchControl = false;
			Toolkit2.useOutsideTouchControl=false;
			text1=new UIText(textToolkit, "Go_24", "Go_24.png");
			text3=new UIText(textToolkit, "Go_32", "Go_32.png");
			
			UISprite img_Sky = Toolkit1.addSprite("Splash.jpg",0, 0, 0);

			// The splash sprite covers 90% of the screen and is the parent that every other
			// element in Start is positioned against.
			img_Sky.setSize(Screen.width*0.9f, Screen.height*0.9f);
			img_Sky.positionCenter();
			
			UISprite img_black = Toolkit1.addSprite("Black box.png",0, 0, 1);

			// Five times the screen size and black at 0.658 alpha, giving a large translucent dark
			// layer.
			img_black.setSize(5 * Screen.width, 5 * Screen.height);
			img_black.parentUIObject = img_Sky;
			img_black.positionFromLeft(-0.5f);			
			img_black.color = new Color (0,0,0,0.658f);
			
			UISprite shop_topbox = Toolkit1.addSprite("Bar_glow.png",0,0,-1);
			shop_topbox.setSize(Screen.width*0.9f, Screen.height*0.12f);
			shop_topbox.parentUIObject = img_Sky;
			shop_topbox.positionFromTopLeft(0.005f,-0.004f);
        
        UISprite back = Toolkit1.createBackground("WindowEquip.png", Screen.width * 0.93f, Screen.height * 0.93f, -1);
        back.parentUIObject = img_Sky;
        back.positionFromCenter(0,-0.002f);
        
			UITextInstance achieve=text3.addTextInstance("ACHIEVEMENT",0f,0f,1.3f,-2);
			achieve.color = GlobalScript.creamColor;
			achieve.parentUIObject = img_Sky;
			achieve.positionFromTop(0.05f);
			
			// Its tap goes to buttonPressed, the only path that closes the window and restores
			// touch flags.
			crossButton = UIButton.create(Toolkit2, "Cross.png", "Cross.png",0,0,-6);
			crossButton.parentUIObject = img_Sky;
			crossButton.Name="crossButton";
			crossButton.onTouchUpInside += buttonPressed;
			
			crossButton.positionFromTopRight(-0.004f,0.002f);
			crossButton.showScaleAnim = true;

			// Screen.width / 78 is integer division; for example, a width of 1280 gives 16.
			vscroll = new UIScrollableVerticalLayout(Toolkit1, Screen.width/78);
			vscroll.parentUIObject=img_Sky;
			vscroll.setSize(img_Sky.width*0.96f, img_Sky.height*.78f);

		// count advances twice per row, so the three rows take entries 0 to 5. Changing the row
		// count needs matching packnames and subpacknames lengths, or column1 throws
		// IndexOutOfRangeException.
		int count = 0;
		for(int j=0;j<3;j++)
		{
			
			UISprite shop_back = Toolkit1.addSprite("shop_icon_bg.jpg",0, 0, -5);
			shop_back.scale=new Vector3(1.87f,0.8f,1f);
			// Only the ddpi, mdpi_tab and ddpi_tab device types widen the row to 2.08; every other
			// type keeps 1.87.
			switch(SceneLoader.Device_Type) 
			{	
				
			case DeviceResolutionType.ddpi:
				shop_back.scale=new Vector3(2.08f,0.8f,1f);
				break;
			case DeviceResolutionType.mdpi_tab:
				shop_back.scale=new Vector3(2.08f,0.8f,1f);
				break;
			case DeviceResolutionType.ddpi_tab:
				shop_back.scale=new Vector3(2.08f,0.8f,1f);
				break;
			}
			// The row sprite stays invisible and serves only as the container that the two entries
			// attach to and the scroll layout arranges.
			shop_back.hidden = true;
				column1(count, shop_back);
				count++;
			column1(count, shop_back);
			count++;
			vscroll.addChild(shop_back);
			// Runs on every iteration with the same arguments, after the new row is added.
			vscroll.positionFromTopLeft(0.16f,0.01f);

			// Subscribed inside the loop, so three handlers are attached, and each sets
			// Toolkit1.cancelTouch whenever the list scrolls.
			vscroll.onScrollMoved += (UIAbstractTouchableContainer obj) => {
				Toolkit1.cancelTouch = true;
			};

		}
			
		}
		/// <summary>
		/// Generates one achievement entry
		/// </summary>
		/// <param name="count">Count.</param>
		/// <param name="parent">Parent.</param>
		void column1(int count, UISprite parent)
		{
			UISprite shop_back = Toolkit1.addSprite("shop_icon_bg.jpg",0, 0, -5);
			shop_back.parentUIObject = parent;
        // Even counts (0, 2, 4) are centred on the row, and odd counts (1, 3, 5) are placed from
        // its right edge with a -1.015 offset, so each row holds one of each.
        if(count % 2 == 0){
            shop_back.positionFromCenter(0, 0.0f);
        }
		else{
			shop_back.positionFromRight(0, -1.015f);
		}
			shop_back.scale=new Vector3(1.87f,0.8f,1f);
					switch(SceneLoader.Device_Type) 
					{	
						
					case DeviceResolutionType.ddpi:
						shop_back.scale=new Vector3(2.08f,0.8f,1f);
						break;
					case DeviceResolutionType.mdpi_tab:
						shop_back.scale=new Vector3(2.08f,0.8f,1f);
						break;
					case DeviceResolutionType.ddpi_tab:
						shop_back.scale=new Vector3(2.08f,0.8f,1f);
						break;
					}
			
			UISprite shop_topbox = Toolkit1.addSprite("Bar_glow.png",0,0,-5);
			shop_topbox.scale=new Vector3(1.41f,0.8f,1f);
			shop_topbox.parentUIObject = shop_back;
			shop_topbox.positionFromTopLeft(0.008f,0.004f);
					// The same three device types widen the header bar from 1.41 to about 1.56, in
					// step with the wider background.
					switch(SceneLoader.Device_Type) 
				{	
					
				case DeviceResolutionType.ddpi:
					shop_topbox.scale=new Vector3(1.562f,0.8f,1f);
					break;
				case DeviceResolutionType.mdpi_tab:
					shop_topbox.scale=new Vector3(1.56f,0.8f,1f);
					break;
				case DeviceResolutionType.ddpi_tab:
					shop_topbox.scale=new Vector3(1.56f,0.8f,1f);
					break;
				}
			shop_topbox.parentUIObject = parent;
			
			// Each element is first parented to shop_back so that its position call is relative to
			// the entry background, then reattached to the row sprite parent; the same pattern
			// repeats for every element below.
			UITextInstance packname=text3.addTextInstance(packnames[count],0f,0f,.8f,-4);
			packname.color = GlobalScript.creamColor;
			packname.parentUIObject = shop_back;
			packname.positionFromCenter(-0.37f,0f);
			packname.alignMode = UITextAlignMode.Center;
			packname.parentUIObject = parent;
			// Only an exact 960x540 screen enlarges this text by b (1.3); other sizes keep their
			// scale.
			if (Screen.width==960 && Screen.height==540) {
				packname.scale = new Vector3(b,b,b);
			}

			UITextInstance subpackname=text3.addTextInstance(subpacknames[count],0f,0f,.67f,-4);
			subpackname.color= GlobalScript.creamColor;
			subpackname.parentUIObject = shop_back;
			subpackname.positionFromCenter(-0.1f,0f);
			subpackname.alignMode = UITextAlignMode.Center;
			subpackname.parentUIObject = parent;
			if (Screen.width==960 && Screen.height==540) {
				subpackname.scale = new Vector3(b,b,b);
			
			}


			Star[0]= Toolkit1.addSprite("Star small.png",0,0,-5);
			Star[0].parentUIObject = shop_back;
			Star[0].positionFromBottomLeft(0.03f,0.04f);
			Star[0].scale=new Vector3(1.2f,1.2f,1.2f);
			Star[0].parentUIObject = parent;
			// Stars 1 to 3 are each positioned from the right of the previous star, forming a row
			// of four that starts at the bottom-left star 0.
			for(int i=1; i<4; i++)
			{
				Star[i] = Toolkit1.addSprite("Star small.png",0,0,-5);
				Star[i].parentUIObject=Star[i-1];
				Star[i].positionFromRight(-1.3f);
				Star[i].scale=new Vector3(1.2f,1.2f,1.2f);
				Star[i].parentUIObject = parent;
			}
			
			// Every entry gets the same constant progress text; cases 0 and 2 hide it by zeroing
			// its scale.
			UITextInstance progress=text3.addTextInstance("2of5",0f,0f,.75f,-4);
			progress.color = GlobalScript.creamColor;
			progress.parentUIObject = shop_back;
			progress.positionFromBottomRight(0.23f,0.02f);
			progress.alignMode = UITextAlignMode.Center;
			progress.parentUIObject = parent;
			
			rankBarBack = Toolkit1.addSprite("UI_Bar_BG.png",0,0,-5);
			rankBarBack.parentUIObject = shop_back;
			// Starts at 60% of the texture width and 90% of its height. The three larger device
			// types then multiply the width by 1.1123, so 0.6 becomes about 0.667 of the texture
			// width.
			rankBarBack.setSize(rankBarBack.width*0.6f,rankBarBack.height*0.9f);
			rankBarBack.positionFromBottomLeft(0.27f,0.04f);
			rankBarBack.parentUIObject = parent;		

			switch(SceneLoader.Device_Type) 
			{	
				
			case DeviceResolutionType.ddpi:
				rankBarBack.setSize(rankBarBack.width*1.1123f,rankBarBack.height*1f);
				break;
			case DeviceResolutionType.mdpi_tab:
				rankBarBack.setSize(rankBarBack.width*1.1123f,rankBarBack.height*1f);
				break;
			case DeviceResolutionType.ddpi_tab:
				rankBarBack.setSize(rankBarBack.width*1.1123f,rankBarBack.height*1f);
				break;
			}

			UIProgressBar bar = UIProgressBar.create(Toolkit1, "UI_Bar_green.png", 0,0,false,-6);
			bar.parentUIObject = rankBarBack;
			bar.positionFromBottomLeft(0.15f,0.008f);
			// Measured after the device switch, so the fill follows the widened background at 99%
			// of its width and 87% of its height.
			float a = rankBarBack.width*.99f;
			bar.setSize(a*1f,rankBarBack.height*.87f);
			bar.parentUIObject = parent;

		// this.a is the field set on the component, not the local a computed above, which hides
		// it.
		switch(this.a)
		{
		case 0:
			claimButton = UIButton.create(Toolkit2, "sent button.png", "sent button.png",0,0,-6);
			claimButton.parentUIObject = shop_back;
			claimButton.Name="claimButton";
			claimButton.onTouchUpInside += buttonPressed;
			claimButton.positionFromBottomRight(0.03f,0.02f);
			claimButton.scale=new Vector3(0.8f,0.8f,0.8f);
			claimButton.parentUIObject = parent;
			UITextInstance clm=text1.addTextInstance("CLAIM",0f,0f,.85f,-7);
			clm.parentUIObject = claimButton;
			claimButton.label = clm;
			clm.color=GlobalScript.creamColor;
			clm.positionFromCenter(0, 0);
			clm.parentUIObject = parent;
			
			claimButton.buttonScale = new Vector3(0.8f,0.8f,0.8f);
			claimButton.showScaleAnim=true;

			// The reward amount and coin icon sit above the claim button, and the progress text is
			// hidden by zero scale.
			UITextInstance coin=text3.addTextInstance("20x",0f,0f,1f,-4);
			coin.color = GlobalScript.creamColor;
			coin.parentUIObject = shop_back;
			coin.positionFromBottomRight(0.22f,0.11f);
			coin.alignMode = UITextAlignMode.Center;
			coin.parentUIObject = parent;
			
			progress.scale=new Vector3(0,0,0);
			UISprite coinIcon = Toolkit1.addSprite("Coins icon.png",0,0,-5);
			coinIcon.parentUIObject = shop_back;
			coinIcon.scale=new Vector3(0.3f,0.3f,0.3f);
			coinIcon.positionFromBottomRight(0.25f,0.02f);
			coinIcon.parentUIObject = parent;
			break;
		
		// Shows the reward at the bottom-right corner without a button and, unlike cases 0 and 2,
		// keeps the progress text visible.
		case 1:
			UITextInstance coin1=text3.addTextInstance("20x",0f,0f,1f,-4);
			coin1.color = GlobalScript.creamColor;
			coin1.parentUIObject = shop_back;
			coin1.positionFromBottomRight(0.01f,0.11f);
			coin1.alignMode = UITextAlignMode.Center;
			coin1.parentUIObject = parent;
			
			UISprite coinIcon1 = Toolkit1.addSprite("Coins icon.png",0,0,-5);
			coinIcon1.parentUIObject = shop_back;
			coinIcon1.scale=new Vector3(0.3f,0.3f,0.3f);
			coinIcon1.positionFromBottomRight(0.03f,0.02f);
			coinIcon1.parentUIObject = parent;
			break;
		case 2:
			
			shareButton = UIButton.create(Toolkit2,"sent button.png","sent button.png",0,0,-6);
		shareButton.parentUIObject = shop_back;
			shareButton.Name="shareButton";
			shareButton.onTouchUpInside += buttonPressed;
		shareButton.positionFromBottomRight(0.03f,0.04f);
			shareButton.scale=new Vector3(1.2f,0.8f,0.8f);
		shareButton.parentUIObject = parent;
			UITextInstance share=text1.addTextInstance("SHARE",0f,0f,.9f,-7);
			share.parentUIObject = shareButton;
			shareButton.label = share;
			share.color = GlobalScript.creamColor;
			share.positionFromCenter(0, 0);
			share.parentUIObject = parent;
			
			// buttonScale repeats the 1.2 x 0.8 scale set above, as claimButton does with 0.8.
			shareButton.buttonScale = new Vector3(1.2f,0.8f,0.8f);
			shareButton.showScaleAnim=true;
			progress.scale=new Vector3(0,0,0);
			
			// With the next text, forms two stacked lines reading Achievement and completed beside
			// the share button.
			UITextInstance achieveMent=text3.addTextInstance("Achievement",0f,0f,.6f,-4);
			achieveMent.color = GlobalScript.creamColor;
			achieveMent.parentUIObject = shop_back;
			achieveMent.positionFromBottomRight(0.38f,0.04f);
			achieveMent.alignMode = UITextAlignMode.Center;
			achieveMent.parentUIObject = parent;
			if (Screen.width==960 && Screen.height==540) {
				achieveMent.scale = new Vector3(b,b,b);
			}


			UITextInstance completed=text3.addTextInstance("completed",0f,0f,.6f,-4);
			completed.color = GlobalScript.creamColor;
			completed.parentUIObject = shop_back;
			completed.positionFromBottomRight(0.28f,0.058f);
			completed.alignMode = UITextAlignMode.Center;
			completed.parentUIObject = parent;
			if (Screen.width==960 && Screen.height==540) {
				completed.scale = new Vector3(b,b,b);
			}
			break;
		default:
			break;
		}
		}
		
		/// <summary>
		/// Touch event for the window's buttons 
		/// </summary>
		/// <param name="button">button.</param>
		void buttonPressed(UIButton button)
		{

				// Only the close button is acted on; claim and share taps reach this handler but
				// match no branch.
				if(button.Name == "crossButton")
				{
					// Unity destroys the object at the end of the frame, so enableToolkitTouches
					// still runs after this call.
					Destroy(gameObject);
				enableToolkitTouches();
				}
		}


		/// <summary>
		/// Disables other touchkit touches
		/// </summary>
		private void disableToolkitTouches()
		{
			// FindObjectsOfType returns only active instances, so toolkits that are inactive now
			// are neither changed nor later restored.
			toolkits = UnityEngine.Object.FindObjectsOfType(typeof(UIToolkit));
			kitstouch = new bool[toolkits.Length];
			for (int i = 0; i < toolkits.Length; i++)
			{
				kitstouch[i] = ((UIToolkit)toolkits[i]).useOutsideTouchControl;
				((UIToolkit)toolkits[i]).useOutsideTouchControl = true;
			}
		}

		/// <summary>
		/// Enables other touchkit touches
		/// </summary>
		private void enableToolkitTouches()
		{
			for (int i = 0; i < kitstouch.Length; i++) 
			{
				// A toolkit destroyed while the window was open compares equal to null under
				// Unity's object equality, so it is skipped.
				if(toolkits[i]!=null)
				((UIToolkit)toolkits[i]).useOutsideTouchControl= kitstouch[i];
			}
		}

}
