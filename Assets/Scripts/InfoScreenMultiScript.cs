/*
 * Builds a timed pre-match versus screen for multiplayer that shows the local player and the
 * opponent side by side, then removes itself. Start runs the startTheCode coroutine. It pauses the
 * game, dims the screen and draws a framed panel. It then waits for the scene loader's splash to
 * clear and adds, in timed steps, the two profile tiles, names, rank badges, alliance emblems and
 * three stat rows. Once the profile tiles exist it starts Timer, which counts the shown number
 * down from 5, hides the UI, re-enables the health bar and destroys the object two seconds later.
 * OnGUI draws profile textures over the two tiles until Timer clears _showPic, and OnDestroy
 * starts the camera animation and clears the static instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class InfoScreenMultiScript : MonoBehaviour
{

	/// <summary>
	/// Assigned inside startTheCode, which runs synchronously up to its first yield during Start,
	/// so other scripts can see it only from Start onward; OnDestroy resets it to null.
	/// </summary>
	public static InfoScreenMultiScript instance;
	/// <summary>
	/// Toolkit2 holds the panel sprites and textToolkit backs both fonts. platoonKit supplies the
	/// alliance emblems, and Toolkit1 only has its outside-touch flag set here.
	/// </summary>
	public UIToolkit Toolkit1, Toolkit2, textToolkit, platoonKit;
	/// <summary>
	/// text1 uses the Go_24 font for values, ranks and legion names; text3 uses Go_32 for headings,
	/// player names, the countdown, the Vs label and the colon separators.
	/// </summary>
	private UIText text1, text3;

	// Use this for initialization
	void Start()
	{
		// Running the build as a coroutine lets the panel appear in timed stages instead of all in
		// one frame.
		StartCoroutine(startTheCode());
	}

	IEnumerator startTheCode()
	{
		// Toolkit1's outside-touch flag follows whether a MultiPause instance exists at the moment
		// this screen starts.
		if (MultiPause.instance == null) {
			Toolkit1.useOutsideTouchControl = false;
		} else{
			Toolkit1.useOutsideTouchControl = true;
		}

		// devFactor becomes 0.8 for the four iPhone resolution types and stays 1 for all others.
		devFactor = 1;
		if (SceneLoader.Device_Type == DeviceResolutionType.Iphone || SceneLoader.Device_Type == DeviceResolutionType.IphoneWide || SceneLoader.Device_Type == DeviceResolutionType.Iphone6 || SceneLoader.Device_Type == DeviceResolutionType.Iphone6p)
		{
			devFactor = 0.8f;
		}
		instance = this;
        // Sets the shared pause flag before anything is drawn; nothing in this class clears it
        // again.
        MultiplayerStart.GamePause = true;
		UISprite bg = Toolkit2.addSprite("WindowEquip.png", 0, 0, 2);
		// Sized to four times the screen in each direction and centred, so the tint covers the
		// whole screen with margin; its alpha comes from GlobalScript.buttonbgAlpha.
		bg.setSize(4 * Screen.width, 4 * Screen.height);
		bg.positionCenter();
		bg.color = new Color(0, 0, 0, GlobalScript.buttonbgAlpha);
		// Waits one frame before moving the toolkits and creating the fonts, so the dim sprite
		// already exists when the depths change.
		yield return 0;

		// Pulls Toolkit2 back 1 unit and textToolkit back 2 units along z, so the text layer sits
		// at a different depth from the sprite layer.
		Toolkit2.transform.localPosition -= Vector3.forward * 1;
		textToolkit.transform.localPosition -= Vector3.forward * 2;
		text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
		text3 = new UIText(textToolkit, "Go_32", "Go_32.png");
		// On the two smallest iPhone factors, both fonts get a wider letter gap of 1.07.
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5"){
			text3.letterGapControl = 1.07f;
			text1.letterGapControl = 1.07f;
		}

		///black bg
		UISprite _bg = Toolkit2.addSprite("WindowChat.png", 0, 0);
		_bg.setSize(4 * Screen.width, 4 * Screen.height);
		_bg.positionCenter();
		// A second dark layer at 0.8 alpha over the first tint, again four screens wide and tall.
		_bg.color = new Color(0, 0, 0, 0.8f);	

		// The ipad2 and ipad3 factors get a window 80% of the screen wide and 93% tall, and every
		// other factor uses the full screen. The window size drives the later frame, bar and
		// header sizes.
		if ((SceneLoader.DEVICEFACTOR == "_ipad2")||(SceneLoader.DEVICEFACTOR == "_ipad3")) {
			windowwidth = Screen.width * 0.8f;
			windowheight = Screen.height * 0.93f;
		} 
		else {
			windowwidth = Screen.width;
			windowheight = Screen.height;
		}
		
		float boxwidth = Screen.width * 0.76f;
		float boxheight = Screen.height * 0.15f;

		// Ipad and IpadRetina force the 80%/93% window regardless of DEVICEFACTOR. The iPhone
		// types keep the window but set fixed box sizes and a scale_factor of 0.8. Any other type
		// changes nothing, so scale_factor stays 1.
		switch(SceneLoader.Device_Type){

			case DeviceResolutionType.Ipad:
			case DeviceResolutionType.IpadRetina:
				windowwidth = Screen.width * 0.8f;
				windowheight = Screen.height * 0.93f;
				boxwidth = Screen.width * 0.76f;
				boxheight = Screen.height * 0.15f;
			break;

			case DeviceResolutionType.Iphone:
			case DeviceResolutionType.IphoneWide:
				boxwidth = 729.6f;
				boxheight = 96f;
				scale_factor = 0.80f;
			break;

			case DeviceResolutionType.Iphone6:
				boxwidth = 855f;
				boxheight = 112.50001f;
				scale_factor = 0.80f;
            break;

			case DeviceResolutionType.Iphone6p:
				boxwidth = 1231.2f;
				boxheight = 162f;
				scale_factor = 0.80f;
				break;
		}

		int totalmedals = GlobalScript.totalMedals;

        // Finds the highest index whose medalian threshold is at or below totalMedals minus
        // ScoreSinglePlayer.Medals. For 3000, thresholds 0, 250, 1000 and 2000 pass and 4000 stops
        // the loop, so rankFound is 3. A negative difference stops at index 0 and leaves 0, and
        // 3,000,000 or more reaches 14. The result is only kept for an AI bot opponent.
        int rankFound = 0;
		for( int i = 0; i < 15; i++)
		{
			// Relies on medalian being sorted ascending; the first threshold above the value ends
			// the search, and rankFound keeps the previous index.
			if(medalian[i] > totalmedals - ScoreSinglePlayer.Medals)
			{
				break;
			}
			
			rankFound =i;
        }


        ///Leader Board
        if ((SceneLoader.DEVICEFACTOR == "_ipad2")||(SceneLoader.DEVICEFACTOR == "_ipad3")) {
			// On iPads the panel is 106% of the window width and 65% of its height; with the 0.8
			// window that is about 85% of the screen width. Elsewhere it fills the screen. Later
			// tiles and bars are parented to it or sized from it.
			leaderBoardBackground = Toolkit2.createBackground("Frame Base.png",windowwidth * 1.06f, windowheight * 0.65f, 2);
		} 
		else {
			leaderBoardBackground = Toolkit2.createBackground("Frame Base.png",(float)Screen.width, (float)Screen.height, 1);
		}
		
		leaderBoardBackground.positionCenter();

		
		// Texture layer sized to match the panel and centred on it.
		UISprite frame_bg = Toolkit2.addSprite("shop_icon_bg.jpg",0,0,-1);
		if ((SceneLoader.DEVICEFACTOR == "_ipad2")||(SceneLoader.DEVICEFACTOR == "_ipad3")) {
			frame_bg.setSize(windowwidth * 1.06f,windowheight * 0.65f);
		} 
		else {
			frame_bg.setSize(Screen.width,Screen.height);
		}
		
		frame_bg.parentUIObject = leaderBoardBackground;
		frame_bg.positionCenter();
		
		UISprite headerimage = Toolkit2.addSprite("Bar_glow.png",0,0,-1);
		if ((SceneLoader.DEVICEFACTOR == "_ipad2")||(SceneLoader.DEVICEFACTOR == "_ipad3")) {
			headerimage.setSize(windowwidth * 1.09f , windowheight * 0.12f);
		}
		else {
			headerimage.setSize(Screen.width , windowheight * 0.12f);
		}
		headerimage.parentUIObject = leaderBoardBackground;
		headerimage.positionFromTop(-0.01f);
		// The heading uses scale 1.2 except on Iphone6p, where it scales with the header bar
		// height; a 100-pixel bar gives 0.9. Device types other than the iPhone ones sit 0.04 from
		// the top instead of 0.03.
		if (SceneLoader.Device_Type == DeviceResolutionType.Iphone)
		{
			UITextInstance leader = text3.addTextInstance("KNOW YOUR OPPONENT", 0, 0, 1.2f, 0, GlobalScript.creamColor);
			leader.parentUIObject = leaderBoardBackground;
			leader.positionFromTop(0.03f);
		}
		else if (SceneLoader.Device_Type == DeviceResolutionType.IphoneWide || SceneLoader.Device_Type == DeviceResolutionType.Iphone6)
		{
			UITextInstance leader = text3.addTextInstance("KNOW YOUR OPPONENT", 0, 0, 1.2f, 0, GlobalScript.creamColor);
			leader.parentUIObject = leaderBoardBackground;
			leader.positionFromTop(0.03f);
		}

		else if (SceneLoader.Device_Type == DeviceResolutionType.Iphone6p)
		{
			UITextInstance leader = text3.addTextInstance("KNOW YOUR OPPONENT", 0, 0, headerimage.height*0.009f, 0, GlobalScript.creamColor);
			leader.parentUIObject = leaderBoardBackground;
			leader.positionFromTop(0.03f);
		}
		else{
			UITextInstance leader = text3.addTextInstance("KNOW YOUR OPPONENT", 0, 0, 1.2f, 0, GlobalScript.creamColor);
			leader.parentUIObject = leaderBoardBackground;
			leader.positionFromTop(0.04f);
		}
        
        

        // Outer frame at 110% × 68% of the window, centred on the panel.
        UISprite frame = Toolkit2.createBackground("WindowEquip.png",windowwidth * 1.10f, windowheight * 0.68f, 1);
		frame.parentUIObject = leaderBoardBackground;
		frame.positionCenter(); 
		
		
		// blackBg is the area below the header, 103% × 48.5% of the window. The profile tiles,
		// names, ranks, alliances, countdown and Vs label are all positioned relative to it.
		UISprite blackBg = Toolkit2.createBackground("Bar_BG.png",windowwidth * 1.03f,windowheight * 0.485f, 0);
		blackBg.parentUIObject = leaderBoardBackground;
		blackBg.positionFromTop(0.17f);

		// Holds the rest of the build, and so the countdown start, until the scene loader's splash
		// object is null.
		while (SceneLoader.Instance.splash != null) {
			yield return 0;
		}

		//// own
		UISprite tile_own = Toolkit2.addSprite("orange_icon.png", 0, 0,-1);
		// The own tile is enlarged by 1.2 × 1.25, and the enemy tile copies the resulting size so
		// both sides match.
		tile_own.setSize(tile_own.width * 1.2f, tile_own.height * 1.25f);
		tile_own.parentUIObject = blackBg;
		tile_own.positionFromTopLeft(0.05f, 0.025f);

		// dp_own and dp_enemy are kept in fields because OnGUI reads their position and size to
		// draw the profile textures over them.
		dp_own = Toolkit2.addSprite("Profile icon.png", 0,0, -3);
		dp_own.setSize(tile_own.width*0.95f,tile_own.height*0.95f);
		dp_own.parentUIObject = tile_own;
		dp_own.positionCenter();
		// Fades in from alpha 0 to 1 over one second, since UIToolkit's alphaFromTo takes
		// duration, start alpha and end alpha.
		dp_own.alphaFromTo(1,0,1,Easing.Exponential.easeIn);

		UISprite tile_enemy = Toolkit2.addSprite("orange_icon.png", 0, 0,-1);
		tile_enemy.setSize(tile_own.width, tile_own.height);
		tile_enemy.parentUIObject = blackBg;
		tile_enemy.positionFromTopRight(0.05f, 0.025f);

		dp_enemy = Toolkit2.addSprite("Profile icon.png", 0,0, -3);	
		dp_enemy.setSize(dp_own.width,dp_own.height);
		dp_enemy.parentUIObject = tile_enemy;
		dp_enemy.positionCenter();
		dp_enemy.alphaFromTo(1,0,1,Easing.Exponential.easeIn);

		if ((SceneLoader.DEVICEFACTOR == "_iphone4") || (SceneLoader.DEVICEFACTOR == "_iphone5") ||(SceneLoader.DEVICEFACTOR == "_iphone6p") ||(SceneLoader.DEVICEFACTOR == "_iphone6") ) {
			// The countdown label starts at "5" and Timer rewrites it; its bottom-left offset is
			// -0.03 on iPads and -0.68 elsewhere.
			TimerButtonName =  text3.addTextInstance( "5", 0, 0, 1.1f,-2,GlobalScript.creamColor);
		}
		else{
			TimerButtonName =  text3.addTextInstance( "5", 0, 0,1f,-2,GlobalScript.creamColor);
		}
		TimerButtonName.parentUIObject = blackBg;

		if ((SceneLoader.DEVICEFACTOR == "_ipad2")||(SceneLoader.DEVICEFACTOR == "_ipad3")) {
			TimerButtonName.positionFromBottomLeft(-0.03f,0.5f);
		}
		else{
			TimerButtonName.positionFromBottomLeft(-0.68f,0.5f);
		}



		// Timer runs alongside this coroutine. The waits left below add up to 5.5 seconds (1 + 0.5
		// + 0.5 + 0.5 + 1 + 1 + 1), while Timer needs at least 0.2 + 5 × 1.5 + 0.3 = 8 seconds
		// before hiding. Every row is therefore built before the screen closes; stretching these
		// waits past that would build rows on an object about to be destroyed.
		StartCoroutine(Timer());

		yield return new WaitForSeconds(1);
		if ((SceneLoader.DEVICEFACTOR == "_iphone4") || (SceneLoader.DEVICEFACTOR == "_iphone5") ||(SceneLoader.DEVICEFACTOR == "_iphone6p") ||(SceneLoader.DEVICEFACTOR == "_iphone6") ) {
			// The own name comes from the AppPrefsNew key "N"; the iPhone factors draw it at scale
			// 1.2.
			name_own =  text3.addTextInstance( AppPrefsNew.GetString( "N"), 0, 0,1.2f);  
		}
		else{
			name_own =  text3.addTextInstance( AppPrefsNew.GetString( "N"), 0, 0);  
		}
        // The shown text is replaced by GlobalScript.appendWithEllipsisX's result for this
        // instance and 32, as is done for the enemy name too.
        name_own.text = GlobalScript.appendWithEllipsisX(name_own, 32);
        name_own.parentUIObject = blackBg;
		name_own.positionFromTopLeft(0.05f, 0.17f);
		name_own.color = GlobalScript.orangeNameColor;
		name_own.alphaFromTo(0.8f,0,1,Easing.Exponential.easeIn);

		// For an AI bot, the enemy name is taken from HealthBarRect's bot name; this must happen
		// first because name_enemy below reads _multiplayerEnemyName.
		if(GlobalScript.isAIBot){
			GlobalScript._multiplayerEnemyName = HealthBarRect.instance._botName1;
		}

		// When WonMultiPlayer.playerLeft is set, the HUD opponent label is also overwritten with
		// the same name.
		if(WonMultiPlayer.playerLeft){
			HUD.opponentname.text = GlobalScript._multiplayerEnemyName;
		}
		Debug.Log("<color=yellow>Infoscreen name=</color>"+GlobalScript._multiplayerEnemyName);
		if ((SceneLoader.DEVICEFACTOR == "_iphone4") || (SceneLoader.DEVICEFACTOR == "_iphone5") ||(SceneLoader.DEVICEFACTOR == "_iphone6p") ||(SceneLoader.DEVICEFACTOR == "_iphone6") ) {

			// Prefixing string.Empty turns a null name into an empty string instead of passing
			// null.
			name_enemy =  text3.addTextInstance( string.Empty + GlobalScript._multiplayerEnemyName, 0, 0,1.2f); 
		}
		else{
			name_enemy =  text3.addTextInstance( string.Empty + GlobalScript._multiplayerEnemyName, 0, 0);
		}
        name_enemy.text = GlobalScript.appendWithEllipsisX(name_enemy, 32);
        name_enemy.parentUIObject = blackBg;
		name_enemy.positionFromTopRight(0.05f, 0.17f);
		name_enemy.color = GlobalScript.orangeNameColor;
		name_enemy.alphaFromTo(0.8f,0,1,Easing.Exponential.easeIn);
		yield return new WaitForSeconds(0.5f);

		//// Rank
		UISprite rankImg_own = Toolkit2.addSprite("Rank symbol "+(GlobalScript.RankIndex+1)+".png", 0, 0,-3);
		// The badge file is picked by 1-based rank, so RankIndex 3 loads "Rank symbol 4.png". It
		// is then scaled by 0.85 × scale_factor, which is 0.68 on the iPhone types.
		rankImg_own.setSize(rankImg_own.width * 0.85f * scale_factor,rankImg_own.height * 0.85f * scale_factor);
		rankImg_own.parentUIObject = blackBg;
		if ((SceneLoader.DEVICEFACTOR == "_ipad2")||(SceneLoader.DEVICEFACTOR == "_ipad3")) {
			rankImg_own.positionFromTopLeft(0.15f, 0.17f);
		}else{
			rankImg_own.positionFromTopLeft(0.18f, 0.17f);	
		}

		rankImg_own.alphaFromTo(0.8f,0,1,Easing.Exponential.easeIn);

		// rankFullNames is indexed with the same 0-based rank as the badge.
		UITextInstance rank_own = text1.addTextInstance(string.Empty + rankFullNames[GlobalScript.RankIndex],0,0);
		rank_own.parentUIObject = blackBg;
		if ((SceneLoader.DEVICEFACTOR == "_ipad2")||(SceneLoader.DEVICEFACTOR == "_ipad3")) {
			rank_own.positionFromTopLeft(0.17f, 0.21f);
		}
		else{	
			// Outside iPads, the rank text is scaled to 1.3 and placed slightly lower.
			rank_own.scale = new Vector3(1.3f,1.3f,1.3f);
			rank_own.positionFromTopLeft(0.20f, 0.21f);
		}
		rank_own.color = GlobalScript.creamColor;
		rank_own.alphaFromTo(0.8f,0,1,Easing.Exponential.easeIn);

		// A real opponent's rank comes from GlobalScript.RankIndexEnemy; a bot keeps the
		// medal-derived rankFound from above.
		if(!GlobalScript.isAIBot){
			rankFound = GlobalScript.RankIndexEnemy;
		}

		UISprite rankImg_enemy = Toolkit2.addSprite("Rank symbol "+(rankFound+1)+".png", 0, 0,-3);
		rankImg_enemy.setSize(rankImg_enemy.width * 0.85f*scale_factor,rankImg_enemy.height * 0.85f*scale_factor);
		rankImg_enemy.parentUIObject = blackBg;
		if ((SceneLoader.DEVICEFACTOR == "_ipad2")||(SceneLoader.DEVICEFACTOR == "_ipad3")) {
			rankImg_enemy.positionFromTopRight(0.15f, 0.17f);
		}
		else{
			rankImg_enemy.positionFromTopRight(0.18f, 0.17f);
		}

		rankImg_enemy.alphaFromTo(0.8f,0,1,Easing.Exponential.easeIn);
		
		UITextInstance rank_enemy = text1.addTextInstance(string.Empty +rankFullNames[rankFound],0,0);
		rank_enemy.parentUIObject = blackBg;

		if ((SceneLoader.DEVICEFACTOR == "_ipad2")||(SceneLoader.DEVICEFACTOR == "_ipad3")) {
			rank_enemy.positionFromTopRight(0.17f, 0.21f);
		}
		else{	
			rank_enemy.scale = new Vector3(1.3f,1.3f,1.3f);
			rank_enemy.positionFromTopRight(0.20f, 0.23f);
		}

		rank_enemy.color = GlobalScript.creamColor;
		rank_enemy.alphaFromTo(0.8f,0,1,Easing.Exponential.easeIn);
		yield return new WaitForSeconds(0.5f);
		
		//// alliance
		UISprite allianceImg_own = platoonKit.addSprite(GlobalScript.myLegionImage.Equals("Default") ? "Bear.png" : GlobalScript.myLegionImage, 0, 0,-3);
		if(GlobalScript.myLegionImage.Equals("Default")) {
			allianceImg_own.color = Color.gray;
		}
		allianceImg_own.setSize(allianceImg_own.width * 0.7f, allianceImg_own.height * 0.7f);
		allianceImg_own.parentUIObject = blackBg;
		if ((SceneLoader.DEVICEFACTOR == "_ipad2")||(SceneLoader.DEVICEFACTOR == "_ipad3")) {
			allianceImg_own.positionFromTopLeft(0.26f, 0.17f);
		}
		else{
			allianceImg_own.positionFromTopLeft(0.29f, 0.17f);    	
		}
		switch(SceneLoader.Device_Type)
		{
			case DeviceResolutionType.Iphone:
			case DeviceResolutionType.IphoneWide:
			case DeviceResolutionType.Iphone6:
			allianceImg_own.setSize(allianceImg_own.width, allianceImg_own.height);
			allianceImg_own.positionFromTopLeft(0.29f, 0.17f);
			break;

			case DeviceResolutionType.Iphone6p:
			allianceImg_own.setSize(allianceImg_own.width, allianceImg_own.height);
			allianceImg_own.positionFromTopLeft(0.29f, 0.17f);
			break;
		}
		allianceImg_own.alphaFromTo(0.8f,0,1,Easing.Exponential.easeIn);
		
		// Legion names are added as they are, without the ellipsis trimming applied to player
		// names.
		UITextInstance alliance_own = text1.addTextInstance(GlobalScript.myLegionName,0,0);
		alliance_own.parentUIObject = blackBg;

		if ((SceneLoader.DEVICEFACTOR == "_ipad2")||(SceneLoader.DEVICEFACTOR == "_ipad3")) {
			alliance_own.positionFromTopLeft(0.28f, 0.21f);
		}
		else {
			alliance_own.scale = new Vector3(1.3f,1.3f,1.3f);
			alliance_own.positionFromTopLeft(0.30f, 0.21f);
		}
		alliance_own.color = GlobalScript.creamColor;
		alliance_own.alphaFromTo(0.8f,0,1,Easing.Exponential.easeIn);
		

		UISprite allianceImg_enemy = platoonKit.addSprite(GlobalScript.enemyLegionImage.Equals("Default") ? "Bear.png" : GlobalScript.enemyLegionImage, 0, 0,-3);
		if(GlobalScript.enemyLegionImage.Equals("Default")) {
			allianceImg_enemy.color = Color.gray;
		}
		allianceImg_enemy.setSize(allianceImg_enemy.width * 0.7f, allianceImg_enemy.height * 0.7f);
		allianceImg_enemy.parentUIObject = blackBg;
		if ((SceneLoader.DEVICEFACTOR == "_ipad2")||(SceneLoader.DEVICEFACTOR == "_ipad3")) {
			allianceImg_enemy.positionFromTopRight(0.26f, 0.17f);
		}
		else{
			allianceImg_enemy.positionFromTopRight(0.30f, 0.17f);
		}
		switch(SceneLoader.Device_Type)
		{
			case DeviceResolutionType.Iphone:
			case DeviceResolutionType.IphoneWide:
			case DeviceResolutionType.Iphone6:
			allianceImg_enemy.setSize(allianceImg_enemy.width, allianceImg_enemy.height);
			allianceImg_enemy.positionFromTopRight(0.30f, 0.17f);
			break;

			case DeviceResolutionType.Iphone6p:
			allianceImg_enemy.setSize(allianceImg_enemy.width, allianceImg_enemy.height);
			allianceImg_enemy.positionFromTopRight(0.30f, 0.17f);
			break;
		}

		allianceImg_enemy.alphaFromTo(0.8f,0,1,Easing.Exponential.easeIn);
		
		
		UITextInstance alliance_enemy = text1.addTextInstance(GlobalScript.enemyLegionName,0,0);
		alliance_enemy.parentUIObject = blackBg;
		if ((SceneLoader.DEVICEFACTOR == "_ipad2")||(SceneLoader.DEVICEFACTOR == "_ipad3")) {
			alliance_enemy.positionFromTopRight(0.28f, 0.21f);
		}
		else{
			alliance_enemy.scale = new Vector3(1.3f,1.3f,1.3f);
			alliance_enemy.positionFromTopRight(0.31f, 0.23f);
		}
		alliance_enemy.color = GlobalScript.creamColor;
		alliance_enemy.alphaFromTo(0.8f,0,1,Easing.Exponential.easeIn);
		yield return new WaitForSeconds(0.5f);
		
		///Versus
		UITextInstance versus = text3.addTextInstance( "Vs", 0, 0, 1.5f);
		versus.parentUIObject = blackBg;
		// Vs is placed at centre offset (-0.27, 0) on blackBg, between the two columns.
		versus.positionFromCenter(-0.27f, 0f);
		versus.color = GlobalScript.creamColor;

		// Each of the three stat rows follows one pattern. A green bar is parented to the panel at
		// top offsets 0.5, 0.62 and 0.74, with a blue-edged bar at 90% of its height on top. After
		// a one-second pause come a heading, two icons and, on each side, a name, a colon and a
		// value.
		UISprite tile_Kills_bg = Toolkit2.addSprite("Green bar 2.png", 0, 0, -3);
		tile_Kills_bg.parentUIObject = leaderBoardBackground;
		if ((SceneLoader.DEVICEFACTOR == "_ipad2")||(SceneLoader.DEVICEFACTOR == "_ipad3")) {
			tile_Kills_bg.positionFromTopLeft(0.5f, 0.035f);
			tile_Kills_bg.setSize(leaderBoardBackground.width * 0.93f, leaderBoardBackground.height * 0.1f);
		}
		else {
			tile_Kills_bg.positionFromTopLeft(0.5f, 0.02f);
			tile_Kills_bg.setSize(leaderBoardBackground.width * 0.96f, leaderBoardBackground.height * 0.11f);
		}
		UISprite tile_Kills_fg = Toolkit2.addSprite("Bar_effect_blue_edge.png", 0, 0, 0);
		tile_Kills_fg.setSize(leaderBoardBackground.width * 0.93f, tile_Kills_bg.height * 0.9f);
		tile_Kills_fg.parentUIObject = tile_Kills_bg;
		tile_Kills_fg.positionCenter();
		yield return new WaitForSeconds(1);
		
		// The kills_ fields and locals hold the BOW row, deaths_ holds SQUAD and medals_ holds
		// ARMOUR.
		UITextInstance kills = text3.addTextInstance("BOW", 0, 0, 1f, -1, GlobalScript.orangeNameColor);
		kills.parentUIObject = tile_Kills_fg;
		if ((SceneLoader.DEVICEFACTOR == "_iphone4") || (SceneLoader.DEVICEFACTOR == "_iphone5") ||(SceneLoader.DEVICEFACTOR == "_iphone6p") ||(SceneLoader.DEVICEFACTOR == "_iphone6")) {
			kills.scale = new Vector3(1.2f,1.2f,1.2f);
		}
		kills.positionCenter();
		
		
		UISprite img1 = Toolkit2.addSprite("Fire power.png",0,0,-5);
		img1.color = GlobalScript.creamColor;
		img1.parentUIObject = tile_Kills_fg;
		img1.setSize(img1.width * 0.65f, img1.height * 0.65f);
		img1.positionFromLeft(0.32f);
		
		UISprite img1_1 = Toolkit2.addSprite("Fire power.png",0,0,-5);
		img1_1.color = GlobalScript.creamColor;
		img1_1.parentUIObject = tile_Kills_fg;
		img1_1.setSize(img1_1.width * 0.65f, img1_1.height * 0.65f);
		img1_1.positionFromRight(0.32f);
		
		// Own entries come from gunconfiguration and sit on the left. They are anchored from the
		// right edge at about 0.8, and enemy entries mirror them from the left.
		kills_own =  text1.addTextInstance(gunconfiguration.Name_Bow, 0, 0, 1f, -1, GlobalScript.creamColor);
		kills_own.parentUIObject = tile_Kills_fg;
		if ((SceneLoader.DEVICEFACTOR == "_iphone4") || (SceneLoader.DEVICEFACTOR == "_iphone5") ||(SceneLoader.DEVICEFACTOR == "_iphone6p") ||(SceneLoader.DEVICEFACTOR == "_iphone6")) {
			kills_own.scale = new Vector3(1.3f,1.3f,1.3f);
			kills_own.positionFromTopRight(0.35f, 0.8f);
		}
		else {
			kills_own.positionFromTopRight(0.26f, 0.815f);
		}
		
		UITextInstance kills_own_1_1 = text3.addTextInstance( ":",0, 0, 1f,-1,GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		kills_own_1_1.parentUIObject = tile_Kills_fg;
		if ((SceneLoader.DEVICEFACTOR == "_iphone4") || (SceneLoader.DEVICEFACTOR == "_iphone5") ||(SceneLoader.DEVICEFACTOR == "_iphone6p") ||(SceneLoader.DEVICEFACTOR == "_iphone6")) {
			kills_own_1_1.scale = new Vector3(1.3f,1.3f,1.3f);
			kills_own_1_1.positionFromTopLeft(0.15f,0.24f);
		}else {
			kills_own_1_1.positionFromTopLeft(-0.085f,0.22f);
		}

		// {0:N0} prints the value rounded to a whole number with group separators, so 12500 shows
		// as 12,500 under an English culture.
		UITextInstance kills_own_1 = text1.addTextInstance(string.Empty + string.Format("{0:N0}",gunconfiguration.FirePower_Bow), 0, 0, 1f,-1,GlobalScript.creamColor);
		kills_own_1.parentUIObject = tile_Kills_fg;
		if ((SceneLoader.DEVICEFACTOR == "_iphone4") || (SceneLoader.DEVICEFACTOR == "_iphone5") ||(SceneLoader.DEVICEFACTOR == "_iphone6p") ||(SceneLoader.DEVICEFACTOR == "_iphone6")) {
			kills_own_1.scale = new Vector3(1.3f,1.3f,1.3f);
		}
		kills_own_1.positionFromLeft(0.26f);
		
		// The enemy side always shows MainBotGunConfig values, the AR name and damage here,
		// whether the opponent is a bot or a real player.
		kills_enemy =  text1.addTextInstance(MainBotGunConfig.Name_AR, 0, 0, 1f, -1, GlobalScript.creamColor);
		kills_enemy.parentUIObject = tile_Kills_fg;
		if ((SceneLoader.DEVICEFACTOR == "_iphone4") || (SceneLoader.DEVICEFACTOR == "_iphone5") ||(SceneLoader.DEVICEFACTOR == "_iphone6p") ||(SceneLoader.DEVICEFACTOR == "_iphone6")) {
			kills_enemy.scale = new Vector3(1.3f,1.3f,1.3f);
			kills_enemy.positionFromTopLeft(0.35f, 0.78f);
		}
		else {
			kills_enemy.positionFromTopLeft(0.26f, 0.815f);
		}
		
		
		UITextInstance kills_own_2_1 = text3.addTextInstance( ":",0, 0, 1f,-1,GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		kills_own_2_1.parentUIObject = tile_Kills_fg;
		if ((SceneLoader.DEVICEFACTOR == "_iphone4") || (SceneLoader.DEVICEFACTOR == "_iphone5") ||(SceneLoader.DEVICEFACTOR == "_iphone6p") ||(SceneLoader.DEVICEFACTOR == "_iphone6")) {
			kills_own_2_1.scale = new Vector3(1.3f,1.3f,1.3f);
			kills_own_2_1.positionFromTopRight(0.15f,0.24f);
		}else {
			kills_own_2_1.positionFromTopRight(-0.085f,0.22f);
		}
		
		UITextInstance kills_own_2 = text1.addTextInstance(string.Empty + string.Format("{0:N0}",MainBotGunConfig.damage_AR), 0, 0, 1f, -1, GlobalScript.creamColor);
		kills_own_2.parentUIObject = tile_Kills_fg;
		if ((SceneLoader.DEVICEFACTOR == "_iphone4") || (SceneLoader.DEVICEFACTOR == "_iphone5") ||(SceneLoader.DEVICEFACTOR == "_iphone6p") ||(SceneLoader.DEVICEFACTOR == "_iphone6")) {
			kills_own_2.scale = new Vector3(1.3f,1.3f,1.3f);
			kills_own_2.positionFromRight(0.28f);
		}
		else {
			kills_own_2.positionFromRight(0.26f);
		}
		
		UISprite tile_Deaths_bg = Toolkit2.addSprite("Green bar 2.png", 0, 0, -3);
		tile_Deaths_bg.parentUIObject = leaderBoardBackground;
		
		if ((SceneLoader.DEVICEFACTOR == "_ipad2")||(SceneLoader.DEVICEFACTOR == "_ipad3")) {
			tile_Deaths_bg.positionFromTopLeft(0.62f, 0.035f);
			tile_Deaths_bg.setSize(leaderBoardBackground.width * 0.93f, leaderBoardBackground.height * 0.1f);
		}
		else {
			tile_Deaths_bg.positionFromTopLeft(0.62f, 0.02f);
			tile_Deaths_bg.setSize(leaderBoardBackground.width * 0.96f, leaderBoardBackground.height * 0.11f);
		}
		UISprite tile_Deaths_fg = Toolkit2.addSprite("Bar_effect_blue_edge.png", 0, 0, 0);
		tile_Deaths_fg.setSize(leaderBoardBackground.width * 0.93f, tile_Deaths_bg.height * 0.9f);
		tile_Deaths_fg.parentUIObject = tile_Deaths_bg;
		tile_Deaths_fg.positionCenter();
		yield return new WaitForSeconds(1);
		
		UITextInstance deaths = text3.addTextInstance("SQUAD", 0, 0, 1f, -1, GlobalScript.orangeNameColor);
		deaths.parentUIObject = tile_Deaths_fg;
		if ((SceneLoader.DEVICEFACTOR == "_iphone4") || (SceneLoader.DEVICEFACTOR == "_iphone5") ||(SceneLoader.DEVICEFACTOR == "_iphone6p") ||(SceneLoader.DEVICEFACTOR == "_iphone6")) {
			deaths.scale = new Vector3(1.2f,1.2f,1.2f);
		}
		deaths.positionCenter();
		
		UISprite img2 = Toolkit2.addSprite("Fire power.png",0,0,-5);
		img2.color = GlobalScript.creamColor;
		img2.parentUIObject =tile_Deaths_fg;
		img2.setSize(img2.width * 0.65f, img2.height * 0.65f);
		img2.positionFromLeft(0.32f);
		
		UISprite img2_1 = Toolkit2.addSprite("Fire power.png",0,0,-5);
		img2_1.color = GlobalScript.creamColor;
		img2_1.parentUIObject = tile_Deaths_fg;
		img2_1.setSize(img2_1.width * 0.65f, img2_1.height * 0.65f);
		img2_1.positionFromRight(0.32f);
		
		// The SQUAD row uses Name_Sq and Damage_Sq from each config; unlike the BOW row, its own
		// name is placed with positionFromRight rather than positionFromTopRight.
		deaths_own = text1.addTextInstance(gunconfiguration.Name_Sq, 0, 0, 1, -1, GlobalScript.creamColor);
		deaths_own.parentUIObject = tile_Deaths_fg;
		if ((SceneLoader.DEVICEFACTOR == "_iphone4") || (SceneLoader.DEVICEFACTOR == "_iphone5") ||(SceneLoader.DEVICEFACTOR == "_iphone6p") ||(SceneLoader.DEVICEFACTOR == "_iphone6")) {
			deaths_own.scale = new Vector3(1.3f,1.3f,1.3f);
			deaths_own.positionFromRight(0.8f);
		}else {
			deaths_own.positionFromRight(0.815f);
		}
		
		UITextInstance deaths_own_1_1 = text3.addTextInstance( ":",0, 0, 1f,-1,GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		deaths_own_1_1.parentUIObject = tile_Deaths_fg;
		if ((SceneLoader.DEVICEFACTOR == "_iphone4") || (SceneLoader.DEVICEFACTOR == "_iphone5") ||(SceneLoader.DEVICEFACTOR == "_iphone6p") ||(SceneLoader.DEVICEFACTOR == "_iphone6")) {
			deaths_own_1_1.scale = new Vector3(1.3f,1.3f,1.3f);
			deaths_own_1_1.positionFromTopLeft(0.15f,0.24f);
		}else {
			deaths_own_1_1.positionFromTopLeft(-0.085f,0.22f);
		}
		
		UITextInstance deaths_own_1 = text1.addTextInstance(string.Empty + string.Format("{0:N0}",gunconfiguration.Damage_Sq), 0, 0, 1f,-1,GlobalScript.creamColor);
		deaths_own_1.parentUIObject = tile_Deaths_fg;
		
		if ((SceneLoader.DEVICEFACTOR == "_iphone4") || (SceneLoader.DEVICEFACTOR == "_iphone5") ||(SceneLoader.DEVICEFACTOR == "_iphone6p") ||(SceneLoader.DEVICEFACTOR == "_iphone6")) {
			deaths_own_1.scale = new Vector3(1.3f,1.3f,1.3f);
		}
		deaths_own_1.positionFromLeft(0.26f);
		
		deaths_enemy =  text1.addTextInstance(MainBotGunConfig.Name_Sq, 0, 0, 1f, -1, GlobalScript.creamColor);
		deaths_enemy.parentUIObject = tile_Deaths_fg;
		if ((SceneLoader.DEVICEFACTOR == "_iphone4") || (SceneLoader.DEVICEFACTOR == "_iphone5") ||(SceneLoader.DEVICEFACTOR == "_iphone6p") ||(SceneLoader.DEVICEFACTOR == "_iphone6")) {
			deaths_enemy.scale = new Vector3(1.3f,1.3f,1.3f);
			deaths_enemy.positionFromLeft(0.78f);
		}
		else {
			deaths_enemy.positionFromLeft(0.815f);
		}
		
		UITextInstance deaths_enemy_1_1 = text3.addTextInstance( ":",0, 0, 1f,-1,GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		deaths_enemy_1_1.parentUIObject = tile_Deaths_fg;
		if ((SceneLoader.DEVICEFACTOR == "_iphone4") || (SceneLoader.DEVICEFACTOR == "_iphone5") ||(SceneLoader.DEVICEFACTOR == "_iphone6p") ||(SceneLoader.DEVICEFACTOR == "_iphone6")) {
			deaths_enemy_1_1.scale = new Vector3(1.3f,1.3f,1.3f);
			deaths_enemy_1_1.positionFromTopRight(0.15f,0.24f);
		}else {
			deaths_enemy_1_1.positionFromTopRight(-0.085f,0.22f);
		}
		
		UITextInstance deaths_enemy_1 = text1.addTextInstance(string.Empty + string.Format("{0:N0}",MainBotGunConfig.Damage_Sq), 0, 0, 1f, -1, GlobalScript.creamColor);
		deaths_enemy_1.parentUIObject = tile_Deaths_fg;
		if ((SceneLoader.DEVICEFACTOR == "_iphone4") || (SceneLoader.DEVICEFACTOR == "_iphone5") ||(SceneLoader.DEVICEFACTOR == "_iphone6p") ||(SceneLoader.DEVICEFACTOR == "_iphone6")) {
			deaths_enemy_1.scale = new Vector3(1.3f,1.3f,1.3f);
			deaths_enemy_1.positionFromRight(0.28f);
		}
		else {
			deaths_enemy_1.positionFromRight(0.26f);
		}
		
		UISprite tile_Medals_bg = Toolkit2.addSprite("Green bar 2.png", 0, 0, -3);
		tile_Medals_bg.parentUIObject = leaderBoardBackground;
		if ((SceneLoader.DEVICEFACTOR == "_ipad2")||(SceneLoader.DEVICEFACTOR == "_ipad3")) {
			tile_Medals_bg.positionFromTopLeft(0.74f, 0.035f);
			tile_Medals_bg.setSize(leaderBoardBackground.width * 0.93f, leaderBoardBackground.height * 0.1f);
		}
		else {
			tile_Medals_bg.positionFromTopLeft(0.74f, 0.02f);
			tile_Medals_bg.setSize(leaderBoardBackground.width * 0.96f, leaderBoardBackground.height * 0.11f);
		}
		UISprite tile_Medals_fg = Toolkit2.addSprite("Bar_effect_blue_edge.png", 0, 0, 0);
		tile_Medals_fg.setSize(leaderBoardBackground.width * 0.93f, tile_Medals_bg.height * 0.9f);
		tile_Medals_fg.parentUIObject = tile_Medals_bg;
		tile_Medals_fg.positionCenter();
		yield return new WaitForSeconds(1);
		
		// The ARMOUR row shows Health_Arm with Health Icon sprites at 0.88 size, instead of the
		// Fire power icons at 0.65.
		UITextInstance medals = text3.addTextInstance("ARMOUR", 0, 0, 1f, -1, GlobalScript.orangeNameColor);
		medals.parentUIObject = tile_Medals_fg;
		if ((SceneLoader.DEVICEFACTOR == "_iphone4") || (SceneLoader.DEVICEFACTOR == "_iphone5") ||(SceneLoader.DEVICEFACTOR == "_iphone6p") ||(SceneLoader.DEVICEFACTOR == "_iphone6")) {
			medals.scale = new Vector3(1.2f,1.2f,1.2f);
		}
		medals.positionCenter();
		
		UISprite img3 = Toolkit2.addSprite("Health Icon.png",0,0,-5);
		img3.color = GlobalScript.creamColor;
		img3.parentUIObject = tile_Medals_fg;
		img3.setSize(img3.width * 0.88f, img3.height * 0.88f);
		img3.positionFromLeft(0.33f);
		
		UISprite img3_1 = Toolkit2.addSprite("Health Icon.png",0,0,-5);
		img3_1.color = GlobalScript.creamColor;
		img3_1.parentUIObject = tile_Medals_fg;
		img3_1.setSize(img3_1.width * 0.88f, img3_1.height * 0.88f);
		img3_1.positionFromRight(0.33f);
		
		medals_own = text1.addTextInstance(gunconfiguration.Name_Arm, 0, 0, 1f, -1, GlobalScript.creamColor);
		medals_own.parentUIObject = tile_Medals_fg;
		if ((SceneLoader.DEVICEFACTOR == "_iphone4") || (SceneLoader.DEVICEFACTOR == "_iphone5") ||(SceneLoader.DEVICEFACTOR == "_iphone6p") ||(SceneLoader.DEVICEFACTOR == "_iphone6")) {
			medals_own.scale = new Vector3(1.3f,1.3f,1.3f);
			medals_own.positionFromTopRight(0.26f,0.8f);
		}else {
			medals_own.positionFromTopRight(0.26f, 0.815f);
		}
		
		UITextInstance medals_own_1_1 = text3.addTextInstance(":",0, 0, 1f,-1,GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		medals_own_1_1.parentUIObject = tile_Medals_fg;
		if ((SceneLoader.DEVICEFACTOR == "_iphone4") || (SceneLoader.DEVICEFACTOR == "_iphone5") ||(SceneLoader.DEVICEFACTOR == "_iphone6p") ||(SceneLoader.DEVICEFACTOR == "_iphone6")) {
			medals_own_1_1.scale = new Vector3(1.3f,1.3f,1.3f);
			medals_own_1_1.positionFromTopLeft(0.15f,0.24f);
		}else {
			medals_own_1_1.positionFromTopLeft(-0.085f,0.22f);
		}
		
		UITextInstance medals_own_1 = text1.addTextInstance(string.Empty + string.Format("{0:N0}",gunconfiguration.Health_Arm), 0, 0,1f,-1,GlobalScript.creamColor);
		medals_own_1.parentUIObject = tile_Medals_fg;
		
		if ((SceneLoader.DEVICEFACTOR == "_iphone4") || (SceneLoader.DEVICEFACTOR == "_iphone5") ||(SceneLoader.DEVICEFACTOR == "_iphone6p") ||(SceneLoader.DEVICEFACTOR == "_iphone6")) {
			medals_own_1.scale = new Vector3(1.3f,1.3f,1.3f);
		}
		medals_own_1.positionFromLeft(0.26f);
		
		medals_enemy =  text1.addTextInstance(MainBotGunConfig.Name_Arm, 0, 0, 1f, -1, GlobalScript.creamColor);
		medals_enemy.parentUIObject = tile_Medals_fg;
	
		if ((SceneLoader.DEVICEFACTOR == "_iphone4") || (SceneLoader.DEVICEFACTOR == "_iphone5") ||(SceneLoader.DEVICEFACTOR == "_iphone6p") ||(SceneLoader.DEVICEFACTOR == "_iphone6")) {
			medals_enemy.scale = new Vector3(1.3f,1.3f,1.3f);
			medals_enemy.positionFromTopLeft(0.26f,0.78f);
		} else {
			medals_enemy.positionFromTopLeft(0.26f, 0.815f);
		}

		UITextInstance medals_enemy_2_1 = text3.addTextInstance(":",0, 0, 1f,-1,GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		medals_enemy_2_1.parentUIObject = tile_Medals_fg;
		if ((SceneLoader.DEVICEFACTOR == "_iphone4") || (SceneLoader.DEVICEFACTOR == "_iphone5") ||(SceneLoader.DEVICEFACTOR == "_iphone6p") ||(SceneLoader.DEVICEFACTOR == "_iphone6")) {
			medals_enemy_2_1.scale = new Vector3(1.3f,1.3f,1.3f);
			medals_enemy_2_1.positionFromTopRight(0.15f,0.24f);
		}else {
			medals_enemy_2_1.positionFromTopRight(-0.085f,0.22f);
		}
		
		UITextInstance medals_enemy_2 = text1.addTextInstance(string.Empty + string.Format("{0:N0}",MainBotGunConfig.Health_Arm), 0, 0, 1f, -1, GlobalScript.creamColor);
		medals_enemy_2.parentUIObject = tile_Medals_fg;
		if ((SceneLoader.DEVICEFACTOR == "_iphone4") || (SceneLoader.DEVICEFACTOR == "_iphone5") ||(SceneLoader.DEVICEFACTOR == "_iphone6p") ||(SceneLoader.DEVICEFACTOR == "_iphone6")) {
			medals_enemy_2.scale = new Vector3(1.3f,1.3f,1.3f);
			medals_enemy_2.positionFromRight(0.28f);
		}
		else {
			medals_enemy_2.positionFromRight(0.26f);
		}
		
	}


	/// <summary>
	/// Counts the label down 5, 4, 3, 2, 1 at 1.5 seconds each, then hides and destroys the screen.
	/// It takes at least 0.2 + 7.5 + 0.3 = 8 seconds before HideUI, plus any splash wait. The label
	/// never shows 0, because the loop exits as soon as count reaches 0 without writing it.
	/// </summary>
	IEnumerator Timer()
	{
		yield return new WaitForSeconds(0.2f);
		// This re-checks the splash, which startTheCode already waited out before starting Timer,
		// so normally it passes at once.
		while (SceneLoader.Instance.splash != null) {
			yield return 0;
		}
		int count = 5;
		while(count > 0)
		{
			TimerButtonName.text = string.Empty + count;
			yield return new WaitForSeconds(1.5f);
			count--;
		}
		yield return new WaitForSeconds(0.3f);
		// Stops OnGUI drawing the profile textures before the UI is hidden.
		_showPic = false;
		// HideUI gets a callback that collapses this object's scale to zero when it runs.
		SceneLoader.Instance.HideUI(transform, delegate()
		{
			transform.localScale = Vector3.zero;
		});

		// The health bar is re-enabled during the 2-second wait before Destroy.
		HealthBarRect.instance.gameObject.SetActive(true);
		yield return new WaitForSeconds(2);
	
		Destroy(this.gameObject);

	}

	void OnDestroy()
	{
		// Destroying this object, whether through Timer or any other way, is what sets the
		// starting camera's animation flag.
		StartingCameraMultiPlayer.instance.startCameraAnimation = true;
		instance = null;
	}


	/// <summary>
	/// Records each UIToolkit's current useOutsideTouchControl in kitstouch, at the same index as
	/// in toolkits, then sets the flag true on all of them.
	/// </summary>
	void disableToolkitTouches()
	{
		toolkits = FindObjectsOfType(typeof(UIToolkit));					
		kitstouch = new bool[toolkits.Length];
		for(int i=0; i<toolkits.Length; i++) {
			kitstouch[i]= ((UIToolkit)toolkits[i]).useOutsideTouchControl;
			((UIToolkit)toolkits[i]).useOutsideTouchControl=true;
		}		
	}
	
	/// <summary>
	/// Restores the saved flags by index. disableToolkitTouches must have run first, because
	/// kitstouch and toolkits are only created there. Toolkits destroyed in between compare equal
	/// to null under Unity's overloaded == and are skipped.
	/// </summary>
	void enableToolkitTouches()
	{		
		for(int i=0; i<kitstouch.Length; i++) {
			if(toolkits[i]!=null){
				((UIToolkit)toolkits[i]).useOutsideTouchControl = kitstouch[i];
			}
		}	
	}

	void OnGUI()
	{
		// Draws the stored profile textures over the dp_own and dp_enemy tiles while _showPic is
		// true and no NotificationScreenScript instance exists. The y value is negated because the
		// sprite positions grow negative going down, while GUI rects grow positive going down.
		if ((GlobalScript.textureFbOwn != null)&& _showPic && (!(NotificationScreenScript.instance)) && dp_own != null) {
			GUI.DrawTexture(new Rect(dp_own.position.x, -dp_own.position.y, dp_own.width, dp_own.height), GlobalScript.textureFbOwn);
		}
		if ((GlobalScript.textureFbEnemy != null)&& _showPic && (!(NotificationScreenScript.instance))&& dp_enemy != null) {
			GUI.DrawTexture(new Rect(dp_enemy.position.x, -dp_enemy.position.y, dp_enemy.width, dp_enemy.height), GlobalScript.textureFbEnemy);
		}
	}

	/// <summary>
	/// Medal thresholds for ranks 0 to 14 in ascending order; the rank loop reads exactly these 15
	/// entries.
	/// </summary>
	private int[] medalian = new int[] {0, 250, 1000, 2000, 4000, 8000, 15000, 30000, 65000, 125000, 250000, 500000, 900000, 1500000, 3000000};
	/// <summary>
	/// Needs an entry for every rank index used above, up to 14 for a bot's rank and up to
	/// RankIndexEnemy for a real opponent.
	/// </summary>
	private string[] rankFullNames = GlobalScript.rankNames;
	/// <summary>
	/// scale_factor starts at 1, and only the iPhone cases in startTheCode lower it to 0.8.
	/// </summary>
	private float devFactor, scale_factor = 1, windowheight, windowwidth;
	private UnityEngine.Object[] toolkits;
	private bool[] kitstouch;
	private UITextInstance TimerButtonName;
	private UISprite horizontalGlow, horizontalLine1, horizontalLine2, leaderBoardBackground, boxFrame, dp_own, dp_enemy;
	private UITextInstance name_own, score_own, score2_own, rank_own, alliance_own_name, kills_own, deaths_own, medals_own;
	private UITextInstance name_enemy, score_enemy, score2_enemy, rank_enemy, alliance_enemy_name, kills_enemy, deaths_enemy, medals_enemy;
	private Vector3 versus_Pos, name_own_Pos, name_enemy_Pos, rankImg_own_Pos, rankImg_enemy_Pos, rank_own_Pos, rank_enemy_Pos,
	allianceImg_own_Pos, allianceImg_enemy_Pos, alliance_own_Pos, alliance_enemy_Pos;
	public GameObject player;
	public GameObject opponent;
	/// <summary>
	/// Set to false by Timer just before HideUI, which ends the OnGUI texture drawing.
	/// </summary>
	bool _showPic = true;

}
