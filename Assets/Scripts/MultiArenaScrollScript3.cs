/*
 * Builds an arena picker: a name banner, a paged horizontal scroll of seven image buttons and a
 * BATTLE button, all created once in Start and then hidden by deactivating the object. Tapping an
 * arena button scrolls to its page, moves the disabled "selected" state onto it and shows its name
 * in the banner. hideGameObject later shows or hides the screen and, on show, resets the banner
 * and scrolls to the page for the static currentArenaItem. Awake publishes the static instance;
 * hideGameObject(false) relies on Start having created bsValue and hScrollMain.
 */
using UnityEngine;

public class MultiArenaScrollScript3 : MonoBehaviour
{
	UIScrollableHorizontalLayout hScrollMain;
	public UIToolkit Toolkit1;
	public UIToolkit Toolkit2;
	public UIToolkit textToolkit;
	public UIToolkit PicsToolkit;
	public AudioClip sound;

	/// <summary>
	/// Index 0 is empty to match the transparent placeholder button 0; indices 1 to 6 match buttons
	/// 1 to 6 through their userData.
	/// </summary>
	private string[] arenaName = { "", "The Temple Arena_3",
									"The Necro's Lawn_3",
									"The Wolf's Cage_3",
									"The Shadow Arena_3",
									"The Glitz Castle_3",
									"The Brista Lounge_3"
	};
	
	UITextInstance bsValue;
	public	static MultiArenaScrollScript3 instance;
	UISprite backBg;

	UISprite _selectedArenaFrame;

	UIText text1;
	UIText text2;
	UIText text3;

	/// <summary>
	/// One-based: the page shown is currentArenaItem - 1, so the default 1 scrolls to page 0.
	/// </summary>
	public static int currentArenaItem = 1;
	
	/// <summary>
	/// Starts at 0, so the placeholder button is the one first held in selectedArena, which keeps
	/// the first tap's re-enable step from hitting null.
	/// </summary>
	int currentSelectedArena = 0;
	UIButton selectedArena;
	
	void Awake()
	{
		instance = this;
	}


	// Use this for initialization
	void Start ()
	{
		text1 = new UIText(textToolkit, "Go_24", "Go_24.png" );
		text2 = new UIText(textToolkit, "Tall_24", "Tall_24.png" );
		text3 = new UIText(textToolkit, "Go_32", "Go_32.png" );
		text2.letterGapControl = 1.2f;

		CreateMainScroll (false);
		hideGameObject (true);

	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	//call main scrolling layout

	void CreateMainScroll (bool hide){

		Debug.Log("hide? : " + hide);
		{
		

			// Stays hidden but is full-screen and parents the banner and the BATTLE button.
			backBg = Toolkit1.addSprite( "Bar_BG.png", 0, 0, 2 );
			backBg.setSize( Screen.width, Screen.height);
			backBg.positionCenter();
			backBg.hidden = true;


			UISprite sprName = Toolkit1.addSprite("Bar_effect_blue_edge.png", 0, 0, -1 );
			sprName.setSize ( sprName.width, sprName.height );
			sprName.positionFromCenter(-0.33f, 0.0f);
			sprName.parentUIObject = backBg;
			sprName.hidden = hide;


			bsValue = text3.addTextInstance(  "" + arenaName[1], 0, 0);
			bsValue.parentUIObject = sprName;
			bsValue.positionCenter();
			bsValue.color = GlobalScript.creamColor;
			bsValue.hidden = hide;


			// Hidden; it only supplies the scaled picture size used for the frame, the border, the
			// scroll size and the page width.
			UISprite sprPicsName = PicsToolkit.addSprite( "arena_images.jpg", 0, 0 );
			sprPicsName.setSize(sprPicsName.width * 0.8f, sprPicsName.height * 0.8f );
			sprPicsName.hidden = true;

			 UISprite sprBorderName = Toolkit2.createBackground( "White.png",
			                                   Screen.width, sprPicsName.height * 1.1f,
			                                    Color.clear ,
			                                   4
			                                   );

			sprBorderName.hidden = true;


			_selectedArenaFrame = Toolkit1.createBackground ( "orange_icon.png", 
			                                                 sprPicsName.width * 1.03f, 
			                                                 sprPicsName.height * 1.05f, 
			                                                 2 );

			_selectedArenaFrame.parentUIObject = sprPicsName;

			_selectedArenaFrame.positionFromTopLeft( 1.085f, 0.735f );
		
		
		
		
			// Gap between pictures, 5% of screen width, e.g. 1280 px gives 64.
			int padding = (int)( Screen.width * 0.05f);
			hScrollMain = new UIScrollableHorizontalLayout( Toolkit1, padding );
			hScrollMain.setSize ( sprBorderName.width * 1.15f , sprPicsName.height * 1.1f );
			
			float offset = ( hScrollMain.width - ( sprPicsName.width * 5f + 4 * padding )) / 2f;
			
			hScrollMain.parentUIObject = sprBorderName;
			hScrollMain.positionFromCenter( 0f, -0.0754f);
			// One page is one picture plus its gap, so each page step moves exactly one button.
			hScrollMain.pageWidth = sprPicsName.width + padding;
			hScrollMain.pagingEnabled = true;
			
			
			hScrollMain.beginUpdates();
			
			for ( int i = 0; i < 7; i++ )
			{
				UIButton spritePics1 = UIButton.create (
											PicsToolkit, 
											"arena_images.jpg", 
											"arena_images.jpg",
											0, 0
										);
				
				spritePics1.setSize( spritePics1.width * 0.8f, spritePics1.height * 0.8f );
				
				// The placeholder is invisible and gets no tap handler, so it only pads the row's
				// start.
				if( i == 0 )
				{
					spritePics1.color = Color.clear;
				}
				
				spritePics1.userData = i;
				
				if( i != 0 )
				{
					spritePics1.onTouchUpInside += lowerPanelButtonPressedMain;
					spritePics1.touchDownSound = sound;
				}
				
				if( i == currentSelectedArena )
				{
					selectedArena = spritePics1;
					selectedArena.disabled = true;
				}
				// With hide true the buttons are built but never added, so nothing can be picked;
				// Start passes false.
				if (!hide)
				{
					hScrollMain.addChild( spritePics1 );
				}
			}
			
			hScrollMain.endUpdates();
			
			hScrollMain.hidden = hide;


			UIButton sprSkipName = UIButton.create (Toolkit2, "Upgrade button pressed.png", 
													 "Upgrade button pressed.png", 
				                                     0, 0);


            sprSkipName.parentUIObject = backBg;

			sprSkipName.setSize( sprSkipName.width * 0.99f, sprSkipName.height * 0.99f );
			sprSkipName.Name = "battle";
			sprSkipName.onTouchUpInside += buttonPressed;

            sprSkipName.positionFromBottomRight ( 0.18f , 0.015f );

			sprSkipName.touchDownSound = sound;
			
			
			UITextInstance confirmValue = text3.addTextInstance( "BATTLE", 0, 0, 1.0f , -3);
			confirmValue.parentUIObject = sprSkipName;
			confirmValue.positionCenter ();
			confirmValue.color = GlobalScript.creamColor;
		}
	}
	
	void buttonPressed (UIButton sender)
	{
	}
	
	void lowerPanelButtonPressedMain( UIButton sender )
	{
		// userData holds the boxed loop index, so the unbox needs an int.
		int item = (int)sender.userData;
		// Tapping button 3 scrolls to page 2.
		hScrollMain.scrollToPage( item - 1 , true , 0.4f , false );
		int sprID = (int)sender.userData;

		// Only one button is disabled at a time; the previous one is re-enabled before the sender
		// takes its place.
		selectedArena.disabled = false;
		selectedArena = sender;
		selectedArena.disabled = true;


		bsValue.text = arenaName[item];
		
		currentSelectedArena = sprID;
	}

	public	void hideGameObject( bool hide )
	{
		Toolkit1.useOutsideTouchControl = hide;
		gameObject.SetActive ( !hide );

		if( !hide )
		{
			UpperHeader.menuFlowScreen = MenuFlowScreens.ArenaSelector;
			// The banner returns to arena 1's name while the scroll follows currentArenaItem;
			// selectedArena is left as it was.
			bsValue.text =  arenaName[ 1 ];
			hScrollMain.scrollToPage ( currentArenaItem - 1 , true , 0.4f , false );
		}
		
	}

}
