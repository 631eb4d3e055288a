/*
 * Builds a friends' leaderboard screen: it merges the Facebook friend list with the player's own
 * entry and sorts by score. It then lays out one scroll row per entry, highest score first, and
 * pins the player's own rank and score in a bar at the bottom. Profile pictures are downloaded by
 * coroutines into dictionaries keyed by Facebook id, and OnGUI draws them over the toolkit
 * sprites. Start must run first because it creates the background and text objects that CreateRows
 * and OnGUI use, and it hides the header and chat objects that backPressed brings back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class ChallengeFriends : MonoBehaviour
{
	
	public UIToolkit textToolkit,buttonToolkit,commonToolkit;
	public UISprite leaderBoardBackground;
	public UIText text1,text3;
	public AudioClip buttonSound;
	public List<UISprite> friendslist=new List<UISprite>();
	public List<FacebookMyFriend>localFriendlist=new List<FacebookMyFriend>();
	public Dictionary <string,Texture2D>profilePicture=new Dictionary<string,Texture2D>();
	public Dictionary <string,Texture2D>myprofilePicture=new Dictionary<string,Texture2D>();
	public List<UISprite> profilePic=new List<UISprite>();
	public List<UISprite> myprofilePic=new List<UISprite>();
	private float scalefactor=1f;
	private float heightFactor=1f;
	private float res_factor=1f;
	private float res_factor2=1f;
	private float glowFactor=1f;
	private float score_factor=1f;
	public static Texture2D textureFbOwn;
	public float screenFactor;
	public string serialno=string.Empty;
	public UIScrollableVerticalLayout uiScroll;
	private UITextInstance scorez;
	private bool runTimer;
	public int number;
	public int counts;
	private bool can_touch=true;
	private float touch_begin,touch_end;
	GameObject xx,yy;

	public static ChallengeFriends instance=null;
	private UISprite[] bar;
	private UISprite arrow,buttonbg,arrow1,arrow2,buttonbg1;
	private UIButton yellowButton1,yellowButton2,yellowButton3,yellowButton11,yellowButton22,yellowButton33;
	private UITextInstance upgrade,downgrade,battle,upgrade1,downgrade1,battle1;


	// Use this for initialization
	void Start () 
	{
		Debug.Log("INSTANTIATED");
		// Scale against a 768-pixel-tall reference screen; OnGUI uses it for the drag threshold,
		// e.g. a 1536-pixel-tall screen gives 2.
		screenFactor=Screen.height/768f;
		transform.position=new Vector3(0f,0f,-6f);
	
		text1=new UIText(textToolkit,"Go_24","Go_24.png");
		text3=new UIText(textToolkit,"Go_32","Go_32.png");
	
		// Only the listed DEVICEFACTOR values create the background sprite; for any other value no
		// branch runs and the field keeps whatever it held before Start.
		if(SceneLoader.DEVICEFACTOR=="_ipad2"||SceneLoader.DEVICEFACTOR=="_ipad3")
		{
			leaderBoardBackground=commonToolkit.addSprite("shop_icon_bg.jpg",0,0,-2);
			leaderBoardBackground.setSize(Screen.width,Screen.height);
			scalefactor=1.1f;
		}
		
		else if(SceneLoader.DEVICEFACTOR=="_iphone4")
		{
			score_factor=0.8f;
			glowFactor=1.3f;
			heightFactor=2.58f;
			scalefactor=1.25f;
			leaderBoardBackground=commonToolkit.addSprite("shop_icon_bg.jpg",0,0,-2);
			leaderBoardBackground.setSize(Screen.width,Screen.height);
		}
		else if(SceneLoader.DEVICEFACTOR=="_iphone5")
		{
			score_factor=0.8f;
			glowFactor=1.3f;
			heightFactor=2.58f;
			scalefactor=1.25f;
			leaderBoardBackground=commonToolkit.addSprite("shop_icon_bg.jpg",0,0,-2);
			leaderBoardBackground.setSize(Screen.width,Screen.height);
		}
		else if(SceneLoader.DEVICEFACTOR=="_iphone6")
		{
			score_factor=0.8f;
			glowFactor=1.3f;
			heightFactor=2.58f;
			scalefactor=1.25f;
			leaderBoardBackground=commonToolkit.addSprite("shop_icon_bg.jpg",0,0,-2);
			leaderBoardBackground.setSize(Screen.width,Screen.height);
		}
		else if(SceneLoader.DEVICEFACTOR=="_iphone6p")
		{
			score_factor=0.8f;
			glowFactor=1.3f;
			heightFactor=2.58f;
			scalefactor=1.1f;
			leaderBoardBackground=commonToolkit.addSprite("shop_icon_bg.jpg",0,0,-2);
			leaderBoardBackground.setSize(Screen.width,Screen.height);
		}
		leaderBoardBackground.positionFromTopLeft();
		
		// References are kept because GameObject.Find cannot locate these objects again once they
		// are inactive, and backPressed needs them to reactivate both.
		xx=GameObject.Find("UpperHeader(Clone)");
		xx.SetActive(false);
		yy=GameObject.Find("ShowChat(Clone)");
		yy.SetActive(false);
		UISprite bar_glow=commonToolkit.addSprite("Bar_glow.png",0,0,-4);
		bar_glow.setSize(Screen.width ,Screen.height*0.09f);
		bar_glow.parentUIObject=leaderBoardBackground;
		bar_glow.positionFromTop((0.2f)*0.01f);
		
		
		UITextInstance txt_bjx=text3.addTextInstance("FRIEND'S LEADERBOARD",0F,0F,1.1f,-5,GlobalScript.creamColor);
		txt_bjx.parentUIObject=leaderBoardBackground;
		txt_bjx.positionFromTop((0.3f)*0.1f);
		
		
		UIButton backButton=UIButton.create(buttonToolkit,"Back button.png","Back button.png",0,0,-6);
		backButton.setSize(backButton.width*score_factor,backButton.height*score_factor);
		backButton.showScaleAnim=true;
		backButton.positionFromTopLeft(0.011f,0.009f);
		backButton.userData=0;
		backButton.onTouchUpInside+=backButtonPressed;
		
		
		// Extends the hit area by half the button's height on every side.
		backButton.highlightedTouchOffsets=backButton.normalTouchOffsets=new UIEdgeOffsets((int)backButton.height/2,(int)backButton.height/2,(int)backButton.height/2,(int)backButton.height/2);
		
		if(LoaderIndicator.instance)
		{
			LoaderIndicator.HideLoader();
		}
		
		// Must run after the background and text objects above exist, since rows are parented to
		// and sized from them.
		CreateRows();
		
	}//........end of start..............//

	public void CreateRows()
	{
		// Row spacing of 12 is scaled by screen width against 1024, e.g. 2048 pixels wide gives
		// 24.
		uiScroll=new UIScrollableVerticalLayout(commonToolkit,(int)(12*(Screen.width/1024f)));
		// Three or fewer friends get a shorter scroll area (55% of the background height), and
		// larger lists get 74%.
		if (FacebookManager.instance.fb_friends.Count <=3){
			uiScroll.setSize(leaderBoardBackground.width ,leaderBoardBackground.height*0.55f);
		}else{
			uiScroll.setSize(leaderBoardBackground.width ,leaderBoardBackground.height*0.74f);
		}
		uiScroll.parentUIObject = leaderBoardBackground;
		uiScroll.allowTouchBeganWhenMovedOver = false;
		uiScroll.beginUpdates();
		
		for(int i=0;i<FacebookManager.instance.fb_friends.Count;i++)
		{
			localFriendlist.Add(FacebookManager.instance.fb_friends[i]);
		}
		
		// Appends the player as an entry scored with totalMedals, so the player is ranked
		// alongside friends.
		localFriendlist.Add(new FacebookMyFriend());
		localFriendlist[localFriendlist.Count-1].id=FacebookClientData.getInstance().myFacebookID;
		localFriendlist[localFriendlist.Count-1].name=FacebookClientData.getInstance().myFacebookName;
		localFriendlist[localFriendlist.Count-1].scores=GlobalScript.totalMedals.ToString();
		
		
		// Orders by ascending parsed score with zero scores ahead of all others. For example,
		// scores 20, 0, 5 sort to 0, 5, 20.
		localFriendlist.Sort(delegate(FacebookMyFriend x, FacebookMyFriend y) 
		{
			if (int.Parse(x.scores)==0 && int.Parse(y.scores)==0) return 0;
			else if (int.Parse(x.scores)==0) return -1;
			else if (int.Parse(y.scores)==0) return 1;
			else return int.Parse(x.scores).CompareTo(int.Parse(y.scores));
		});
		
		
		
		int count=localFriendlist.Count;
		// Set before the loop because AddInfoOfUser reads counts to compute each row's rank.
		counts=count;
		int j=count-1;
		
		
		Debug.Log("!!!!! friends.Count is finally: "+localFriendlist.Count);
		bar=new UISprite[count];
		runTimer=true;
		// Walks from the highest score down, so the top scorer is added to the scroll first.
		// profilePic and friendslist therefore hold index count-1 at position 0, which OnGUI
		// relies on.
		for(int i=count-1;i>=0;i--)
		{
			// An invisible, hidden container: the visible bar and its labels hang under it, and
			// the container is what goes into the scroll layout.
			UISprite backing = commonToolkit.addSprite("Green bar 2.png",0,0,-2);
			backing.color=new Color(1f,1f,1f,0f);
			backing.hidden=true;
			
			bar[j]=commonToolkit.addSprite("Green bar 2.png",0,0,-3);
			bar[j].userData=j;
			bar[j].parentUIObject=backing;
			if(SceneLoader.DEVICEFACTOR=="_iphone5"||SceneLoader.DEVICEFACTOR=="_iphone6"||SceneLoader.DEVICEFACTOR=="_iphone6p")
			{
				bar[j].localScale= new Vector3(1.15f,1f,1f);
			}
			friendslist.Add(bar[j]);
			
			AddInfoOfUser(bar[j],backing,j);
			j--;
			
			uiScroll.addChild(backing);
			
		}
		
		
		// bar[0] always exists here because the player's own entry guarantees at least one row.
		UISprite backing1 = commonToolkit.createBackground("Brown bar.png",bar[0].width,bar[0].height,-3);
		backing1.parentUIObject=leaderBoardBackground;
		// The horizontal fraction centres the bar, e.g. a 1024-wide background and a 900-wide bar
		// give (1024-900)/2/1024 ≈ 0.06.
		backing1.positionFromBottomLeft(0.23f/10,(leaderBoardBackground.width-backing1.width)/2/leaderBoardBackground.width);
		
		
		UITextInstance user=text1.addTextInstance(FacebookClientData.getInstance().myFacebookName,0f,0f,1f*scalefactor,-4,GlobalScript.orangeNameColor);
		user.parentUIObject=backing1;
		user.positionFromLeft(0.08f,0.38f);
		
		UITextInstance score1=text1.addTextInstance(string.Format("{0:N0}",GlobalScript.totalMedals),0F,0F,1f*scalefactor,-4,GlobalScript.creamColor);
		score1.parentUIObject=backing1;
		score1.positionFromTopRight(0.35f,0.1f);
		
		UISprite medal=commonToolkit.addSprite("Medal.png",0,0,-4);
		medal.parentUIObject=backing1;
		medal.positionFromTopRight(0.15f,0.02f);
		
		
		// serialno holds the player's rank, which AddInfoOfUser set while building rows, so this
		// line must come after the loop.
		UITextInstance serial=text1.addTextInstance(serialno,0f,0f,1f*scalefactor,-4,GlobalScript.creamColor);
		serial.parentUIObject=backing1;
		serial.positionFromTopLeft(0.35f,0.02f);
		
		// The same centring fraction as the bottom bar, applied to the scroll layout at 229.
		float width_dif=(leaderBoardBackground.width-friendslist[0].width)/2/leaderBoardBackground.width;
		
		
		UISprite profilePicBg1=commonToolkit.addSprite("Profile icon.png",0,0,-4);
		profilePicBg1.color=Color.clear;
		profilePicBg1.localScale=new Vector3(0.515f,0.515f);
		profilePicBg1.parentUIObject=backing1;
		profilePicBg1.positionFromLeft(0.05f);
		myprofilePic.Add(profilePicBg1);
		StartCoroutine(getMyFbPic());
		
		uiScroll.positionFromTopLeft(0.125f,width_dif);
		
		uiScroll.endUpdates();
		
	}
	public void myFbPic()
	{
		StartCoroutine(getMyFbPic());
	}
	/// <summary>
	/// Fetches the player's large Graph API picture into textureFbOwn, which OnGUI draws in the
	/// bottom bar.
	/// </summary>
	private IEnumerator getMyFbPic()
	{
		string myFbId=FacebookClientData.getInstance().myFacebookID;
		string stringToDownload="https://graph.facebook.com/"+myFbId+"/picture?type=large";
		
		WWW url=null;
		url=new WWW(stringToDownload);
		yield return url;
		// An 8x8 result is treated as a failed download, and a fresh coroutine retries until a
		// larger image arrives.
		if(url.texture.width==8&&url.texture.height==8)
		{
			url.Dispose();
			StartCoroutine(getMyFbPic());
			
			yield break;
		}
		
		textureFbOwn=new Texture2D(url.texture.width,url.texture.height,TextureFormat.ARGB32,false);
		
		url.LoadImageIntoTexture(textureFbOwn);
		url.Dispose();
		myprofilePicture.Add(myFbId,textureFbOwn);
		Debug.Log("MY Profile pictiure obtained!!!");
	}
	
	public void AddInfoOfUser(UISprite parent,UISprite ofParent,int num)
	{
		// Each row element is first parented to the bar so its position is computed against the
		// bar, then moved under the row container so it scrolls with the row.
		UISprite profilePicBg=commonToolkit.addSprite("Profile icon.png",0,0,-4);
		profilePicBg.color=Color.clear;
		profilePicBg.localScale=new Vector3(0.515f,0.515f);
		profilePicBg.parentUIObject=parent;
		profilePicBg.positionFromLeft(0.05f);
		
		profilePic.Add(profilePicBg);
		profilePicBg.parentUIObject=ofParent;
		
		// The download completes later; OnGUI draws nothing for this row until the texture is in
		// profilePicture.
		StartCoroutine(getProfilePicture(localFriendlist[num].id,num));
		
		UITextInstance user=text1.addTextInstance(localFriendlist[num].name,0f,0f,1f*scalefactor,-4,GlobalScript.orangeNameColor);
		user.parentUIObject=parent;
		user.positionFromLeft(0.08f,0.38f);
		user.parentUIObject=ofParent;
		
		UITextInstance serial=text1.addTextInstance(string.Empty,0f,0f,1f*scalefactor,-4,GlobalScript.creamColor);
		serial.parentUIObject=parent;
		serial.positionFromTopLeft(0.35f,0.02f);
		serial.parentUIObject=ofParent;
		// Rank counts from the top. With counts 4, the entry at index 3 (highest score) shows 1
		// and index 0 shows 4.
		serial.text=(counts-num).ToString();
		// Records the player's own rank for the bottom bar built after the loop.
		if(localFriendlist[num].id==FacebookClientData.getInstance().myFacebookID)
		{
			serialno=serial.text;
		}
		UISprite medal=commonToolkit.addSprite("Medal.png",0,0,-4);
		medal.parentUIObject=parent;
		medal.positionFromTopRight(0.15f,0.02f);
		medal.parentUIObject=ofParent;
		
		UITextInstance score=text1.addTextInstance(string.Format("{0:N0}",int.Parse(localFriendlist[num].scores)),0F,0F,1f*scalefactor,-4,GlobalScript.creamColor);
		score.parentUIObject=parent;
		score.positionFromTopRight(0.35f,0.10f);
		score.parentUIObject=ofParent;
		
		// Ends at 0 after CreateRows, since rows are built in descending index order.
		number=num;
	}
	/// <summary>
	/// Shows a three-button popup next to the sender and removes the one shown before it.
	/// </summary>
	public void buttonAction(UIButton sender)
	{

		// Used only to size the popup background from the swap button sprite, then destroyed.
		UISprite base1=buttonToolkit.addSprite("Swap button.png",0,0);
		base1.color=new Color(1f,1f,1f,0f);
		
		arrow=commonToolkit.addSprite("Arrow 2.png",0,0,-9);
		arrow.position= new Vector3(sender.position.x+sender.width,sender.position.y,0);
		
		// Sized to 63% of the button width and 189% of its height so the three scaled-down buttons
		// fit stacked.
		buttonbg=commonToolkit.addSprite("shop_icon_bg.jpg",0,0,-7);
		buttonbg.setSize(base1.width*0.63f,base1.height*1.89f);
		base1.destroy();
		buttonbg.parentUIObject=arrow;
		buttonbg.positionFromTopLeft(0,1.1f);
		
		arrow2=commonToolkit.addSprite("Arrow 2.png",0,0,-4);
		arrow2.parentUIObject=buttonbg;
		arrow2.positionFromTopLeft(0f,-0.18f);
		
		yellowButton1=UIButton.create(buttonToolkit,"Swap button.png","Swap button.png",0,0,-8);
		yellowButton1.setSize(yellowButton1.width*0.6f,yellowButton1.height*0.6f);
		yellowButton1.showScaleAnim=true;
		yellowButton1.parentUIObject=buttonbg;
		yellowButton1.positionFromTopLeft(0.025f,0.023f);
		upgrade=text1.addTextInstance("Profile",0f,0f,1f,-9);
		upgrade.color=GlobalScript.creamColor;
		upgrade.parentUIObject=yellowButton1;
		upgrade.positionFromTop((yellowButton1.height-upgrade.height)/2/yellowButton1.height+0.1f);
		
		
		
		yellowButton2=UIButton.create(buttonToolkit,"Swap button.png","Swap button.png",0,0,-8);
		yellowButton2.setSize(yellowButton2.width*0.6f,yellowButton2.height*0.6f);
		yellowButton2.showScaleAnim=true;
		yellowButton2.parentUIObject=buttonbg;
		yellowButton2.positionFromTopLeft(0.33f,0.023f);
		downgrade=text1.addTextInstance("Legion",0f,0f,1f,-9);
		downgrade.color=GlobalScript.creamColor;
		downgrade.parentUIObject=yellowButton2;
		downgrade.positionFromTop((yellowButton2.height-downgrade.height)/2/yellowButton2.height+0.1f);
		downgrade.scale=new Vector3(1f,1f,1f);
		
		
		yellowButton3=UIButton.create(buttonToolkit,"Swap button.png","Swap button.png",0,0,-8);
		yellowButton3.setSize(yellowButton3.width*0.6f,yellowButton3.height*0.6f);
		yellowButton3.showScaleAnim=true;
		yellowButton3.parentUIObject=buttonbg;
		yellowButton3.positionFromTopLeft(0.635f,0.023f);
		battle=text1.addTextInstance("Battle",0f,0f,1f,-9);
		battle.color=GlobalScript.creamColor;
		battle.parentUIObject=yellowButton3;
		battle.positionFromTop((yellowButton3.height-battle.height)/2/yellowButton3.height+0.1f);

		// Removes the previous popup so that only the newest one stays visible.
		if(upgrade1 != null)
			upgrade1.clear();
		if(downgrade1 != null)
			downgrade1.clear();
		if(battle1 != null)
			battle1.clear();
		if(yellowButton11 != null)	
			yellowButton11.destroy();
		if(yellowButton22 != null)
			yellowButton22.destroy();
		if(yellowButton33 != null)
			yellowButton33.destroy();
		if(arrow1 != null)
			arrow1.destroy();
		if(buttonbg1 != null)
		{
			// The stored background's parent is the earlier outer arrow, which is not kept in any
			// field, so it is reached and destroyed through the background.
			UISprite previousArrow=buttonbg1.parentUIObject as UISprite;
			buttonbg1.destroy();
			if(previousArrow != null)
				previousArrow.destroy();
		}

		// Stores this popup so the next call can remove it.
		arrow1 = arrow2;
		buttonbg1 = buttonbg;
		yellowButton11 = yellowButton1;
		yellowButton22 = yellowButton2;
		yellowButton33 = yellowButton3;
		upgrade1 = upgrade;
		downgrade1 = downgrade;
		battle1 = battle;				
		
	}


	public void backPressed()
	{
		// Tells the header which screen is being left before its object is reactivated below.
		UpperHeader.menuFlowScreen=MenuFlowScreens.ChallengeFriends;
		MultiArenaSelectionScript.instance.hideGameObject(false);
		// Destroy takes effect at the end of the frame, so the reactivation calls below still run.
		Destroy(gameObject);
		xx.SetActive(true);
		yy.SetActive(true);
	}
	private void backButtonPressed(UIButton sender)
	{
		// Only userData 0, set on the back button in Start, leads back.
		int id=(int)sender.userData;
		if(id==0)
		{
			backPressed();
		}
	}
	void OnGUI()
	{
		// Nothing is handled or drawn while this flag is true; getProfilePicture clears it after
		// each friend picture arrives.
		if( buttonToolkit.useOutsideTouchControl==true )
			return;
		
		
		if( Input.GetMouseButtonDown(0) )
		{
			can_touch=true;
			touch_begin= Input.mousePosition.y ;
		}
		
		else if( Input.GetMouseButton(0) )
		{
			// A press stops counting as a tap once it moves 10 reference pixels vertically, scaled
			// by screenFactor.
			if(Mathf.Abs(touch_begin-Input.mousePosition.y)>=10f*screenFactor)
			{
				can_touch=false;
			}
		}
		
		else if( Input.GetMouseButtonUp(0) )
		{
			touch_end=  Input.mousePosition.y  ;
		}
		
		
		else if(Input.touchCount>0)
		{
			Touch touch=Input.GetTouch(0);
			if( touch.phase == TouchPhase.Began )
			{
				can_touch=true;
				touch_begin= touch.position.y  ;
			}
			
			else if( touch.phase == TouchPhase.Moved )
			{
				
				if(Mathf.Abs(touch_begin-touch.position.y)>=10f*screenFactor)
				{
					can_touch=false;
				}
			}
			
			else if( touch.phase == TouchPhase.Ended )
			{
				touch_end= touch.position.y ;
			}
		}
		
		// The group follows the scroll layout, with its y negated to convert the toolkit position
		// into GUI coordinates, so row pictures drawn inside move with the scroll.
		GUI.BeginGroup( new Rect(uiScroll.position.x ,-uiScroll.position.y,uiScroll.width ,leaderBoardBackground.height));
		GUI.color=GlobalScript.creamColor;
		GUI.color=Color.white;


		for (int i = 0; i < myprofilePic.Count; i++) 
		{
			if(myprofilePic[i] != null)
			{
				// The player's picture is placed at fixed screen fractions per device class,
				// matching the bottom bar.
				if(SceneLoader.DEVICEFACTOR=="_ipad2"||SceneLoader.DEVICEFACTOR=="_ipad3")
					GUI.DrawTexture(new Rect(Screen.width* 0.05f, Screen.height* 0.778f,myprofilePic[i].width ,myprofilePic[i].height ),textureFbOwn);	
				else if(SceneLoader.DEVICEFACTOR=="_iphone4")
					GUI.DrawTexture(new Rect(Screen.width* 0.05f ,Screen.height* 0.77f,myprofilePic[i].width ,myprofilePic[i].height ),textureFbOwn);	

				else
					GUI.DrawTexture(new Rect(Screen.width* 0.05f, Screen.height* 0.765f,myprofilePic[i].width ,myprofilePic[i].height ),textureFbOwn);	
			}
		}


		for (int i = 0; i < profilePic.Count; i++) 
		{
			// Index i maps to localFriendlist[counts-i-1] because rows were created from the last
			// entry backward. For example, with counts 4, profilePic[0] belongs to entry 3.
			if(profilePic[i] != null && profilePicture.ContainsKey(localFriendlist[counts-i-1].id))
			{
			
				// Small devices and iPads offset by a fraction of the picture size, while other
				// devices apply extra 1.3 and 0.985 scale corrections.
				if(SceneLoader.DEVICEFACTOR=="_iphone4"||SceneLoader.DEVICEFACTOR=="_ipad2"||SceneLoader.DEVICEFACTOR=="_ipad3")
					GUI.DrawTexture(new Rect(friendslist[i].position.x + profilePic[i].width/3.4f,
					                         - friendslist[i].parent.localPosition.y + profilePic[i].height/7.5f ,
					                         profilePic[i].width/1,
					                         profilePic[i].height/1),profilePicture[localFriendlist[counts-i-1].id]);
				else
					GUI.DrawTexture(new Rect((friendslist[i].position.x + profilePic[i].width/2f)*1.3f,
					                         (- friendslist[i].parent.localPosition.y + profilePic[i].height/5f)*0.985f ,
					                         profilePic[i].width/1,
					                         profilePic[i].height/1),profilePicture[localFriendlist[counts-i-1].id]);	
			}
		}
		GUI.EndGroup();
	}
	
	void Update () 
	{
		
	}
	
	/// <summary>
	/// Fetches a friend's square picture and stores it under that friend's id for OnGUI to draw.
	/// </summary>
	private IEnumerator getProfilePicture(string friendUserIDs,int count)
	{
		string stringToDownload="https://graph.facebook.com/"+friendUserIDs+"/picture?type=square";
		
		WWW url=null;
		url=new WWW(stringToDownload);
		yield return url;
		// An 8x8 texture is treated as a failed download and retried with a new coroutine.
		if(url.texture.width==8&&url.texture.height==8)
		{
			url.Dispose();
			StartCoroutine(getProfilePicture(friendUserIDs,count));
			
			yield break;
		}

		Texture2D textFb3=new Texture2D(url.texture.width,url.texture.height,TextureFormat.ARGB32,false);
		url.LoadImageIntoTexture(textFb3);
		url.Dispose();
		// Dictionary.Add throws if this id was already stored.
		profilePicture.Add(friendUserIDs,textFb3);
		Debug.Log("Profile pictiure obtained!!!");
		buttonToolkit.useOutsideTouchControl=false;
	}
	
}
