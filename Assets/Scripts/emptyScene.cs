/*
 * Reads the static GScript.sceneNumber once at start and loads the scene at the matching build
 * index. The value is set elsewhere, for example by GameStart before it loads build index 1. Each
 * comparison is a separate if, but the values are distinct, so at most one LoadLevel call is made.
 * A value with no branch, including 0, loads nothing, and this scene stays open.
 */
using UnityEngine;

public class emptyScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Logs the number being routed, which helps trace which branch should fire.
		Debug.Log (GScript.sceneNumber);
		// Numbers 1 to 25 map to scattered indices. For example, 1 opens index 11, 2 opens 8 and 4
		// opens 68, so the number and the index are unrelated and must be looked up here.
		if(GScript.sceneNumber == 1)
		{
			Application.LoadLevel (11);
		}
		if(GScript.sceneNumber == 2)
		{
			Application.LoadLevel (8);
		}
		if(GScript.sceneNumber == 3)
		{
			Application.LoadLevel (15);
		}
		if(GScript.sceneNumber == 4)
		{
			Application.LoadLevel (68);
		}
		if(GScript.sceneNumber == 5)
		{
			Application.LoadLevel (16);
		}
		if(GScript.sceneNumber == 6)
		{
			Application.LoadLevel (67);
		}
		if(GScript.sceneNumber == 7)
		{
			Application.LoadLevel (48);
		}
		if(GScript.sceneNumber == 8)
		{
			Application.LoadLevel (69);
		}
		if(GScript.sceneNumber == 9)
		{
			Application.LoadLevel (47);
		}
		if(GScript.sceneNumber == 10)
		{
			Application.LoadLevel (49);
		}
		if(GScript.sceneNumber == 11)
		{
			Application.LoadLevel (50);
		}
		if(GScript.sceneNumber == 12)
		{
			Application.LoadLevel (51);
		}
		if(GScript.sceneNumber == 13)
		{
			Application.LoadLevel (52);
		}
		if(GScript.sceneNumber == 14)
		{
			Application.LoadLevel (53);
		}
		if(GScript.sceneNumber == 15)
		{
			Application.LoadLevel (54);
		}
		if(GScript.sceneNumber == 16)
		{
			Application.LoadLevel (70);
		}
		if(GScript.sceneNumber == 17)
		{
			Application.LoadLevel (71);
		}
		if(GScript.sceneNumber == 18)
		{
			Application.LoadLevel (72);
		}
		if(GScript.sceneNumber == 19)
		{
			Application.LoadLevel (73);
		}
		if(GScript.sceneNumber == 20)
		{
			Application.LoadLevel (74);
		}
		if(GScript.sceneNumber == 21)
		{
			Application.LoadLevel (75);
		}
		if(GScript.sceneNumber == 22)
		{
			Application.LoadLevel (76);
		}
		if(GScript.sceneNumber == 23)
		{
			Application.LoadLevel (77);
		}
		if(GScript.sceneNumber == 24)
		{
			Application.LoadLevel (78);
		}
		if(GScript.sceneNumber == 25)
		{
			Application.LoadLevel (79);
		}
		// Numbers 26 to 30 map to build indices 2, 5, 4, 6 and 7. For example, typing "28" in
		// GameStart ends at index 4.
		if(GScript.sceneNumber == 26)
		{
			Application.LoadLevel (2);
		}
		if(GScript.sceneNumber == 27)
		{
			Application.LoadLevel (5);
		}
		if(GScript.sceneNumber == 28)
		{
			Application.LoadLevel (4);
		}
		if(GScript.sceneNumber == 29)
		{
			Application.LoadLevel (6);
		}
		if(GScript.sceneNumber == 30)
		{
			Application.LoadLevel (7);
		}
		// 76 to 79 map to 33 to 36 in order, and 81 maps to 37.
		if(GScript.sceneNumber == 76)
		{
			Application.LoadLevel (33);
		}
		if(GScript.sceneNumber == 77)
		{
			Application.LoadLevel (34);
		}
		if(GScript.sceneNumber == 78)
		{
			Application.LoadLevel (35);
		}
		if(GScript.sceneNumber == 79)
		{
			Application.LoadLevel (36);
		}
		if(GScript.sceneNumber == 81)
		{
			Application.LoadLevel (37);
		}
		
		// Five numbers, 64 to 68, all open build index 10, so this table is not one-to-one.
		if(GScript.sceneNumber == 64)
		{
			Application.LoadLevel (10);
		}
		if(GScript.sceneNumber == 65)
		{
			Application.LoadLevel (10);
		}
		if(GScript.sceneNumber == 66)
		{
			Application.LoadLevel (10);
		}
		if(GScript.sceneNumber == 67)
		{
			Application.LoadLevel (10);
		}
		if(GScript.sceneNumber == 68)
		{
			Application.LoadLevel (10);
		}
		// The branches are not sorted by number. When adding a mapping, search the whole method
		// for the value so that two branches never test the same number.
		if(GScript.sceneNumber == 51)
		{
			Application.LoadLevel (19);
		}
		if(GScript.sceneNumber == 53)
		{
			Application.LoadLevel (20);
		}
		if(GScript.sceneNumber == 54)
		{
			Application.LoadLevel (21);
		}
		if(GScript.sceneNumber == 55)
		{
			Application.LoadLevel (22);
		}
		if(GScript.sceneNumber == 56)
		{
			Application.LoadLevel (23);
		}
		// Numbers 31 to 34 open 24 to 27, 35 opens 38, 36 opens 28, and 37 to 39 open 30 to 32.
		if(GScript.sceneNumber == 31)
		{
			Application.LoadLevel (24);
		}
		if(GScript.sceneNumber == 32)
		{
			Application.LoadLevel (25);
		}
		if(GScript.sceneNumber == 33)
		{
			Application.LoadLevel (26);
		}
		if(GScript.sceneNumber == 34)
		{
			Application.LoadLevel (27);
		}
		if(GScript.sceneNumber == 35)
		{
			Application.LoadLevel (38);
		}
		if(GScript.sceneNumber == 36)
		{
			Application.LoadLevel (28);
		}
		if(GScript.sceneNumber == 37)
		{
			Application.LoadLevel (30);
		}
		if(GScript.sceneNumber == 38)
		{
			Application.LoadLevel (31);
		}
		if(GScript.sceneNumber == 39)
		{
			Application.LoadLevel (32);
		}
		if(GScript.sceneNumber == 40)
		{
			Application.LoadLevel (39);
		}
		if(GScript.sceneNumber == 41)
		{
			Application.LoadLevel (40);
		}
		if(GScript.sceneNumber == 83)
		{
			Application.LoadLevel (41);
		}
		if(GScript.sceneNumber == 82)
		{
			Application.LoadLevel (42);
		}
		if(GScript.sceneNumber == 69)
		{
			Application.LoadLevel (43);
		}
		if(GScript.sceneNumber == 70)
		{
			Application.LoadLevel (44);
		}
		if(GScript.sceneNumber == 73)
		{
			Application.LoadLevel (45);
		}
		// 71 maps to 55 while its neighbours 69, 70, 73 and 74 map to 43 to 46, so nearby numbers
		// do not imply nearby indices.
		if(GScript.sceneNumber == 71)
		{
			Application.LoadLevel (55);
		}
		if(GScript.sceneNumber == 74)
		{
			Application.LoadLevel (46);
		}
		if(GScript.sceneNumber == 84)
		{
			Application.LoadLevel (56);
		}
		if(GScript.sceneNumber == 85)
		{
			Application.LoadLevel (57);
		}
		// 42 to 50 map to 58 to 66 in order; for example, 45 opens 61.
		if(GScript.sceneNumber == 42)
		{
			Application.LoadLevel (58);
		}
		if(GScript.sceneNumber == 43)
		{
			Application.LoadLevel (59);
		}
		if(GScript.sceneNumber == 44)
		{
			Application.LoadLevel (60);
		}
		if(GScript.sceneNumber == 45)
		{
			Application.LoadLevel (61);
		}
		if(GScript.sceneNumber == 46)
		{
			Application.LoadLevel (62);
		}
		if(GScript.sceneNumber == 47)
		{
			Application.LoadLevel (63);
		}
		if(GScript.sceneNumber == 48)
		{
			Application.LoadLevel (64);
		}
		if(GScript.sceneNumber == 49)
		{
			Application.LoadLevel (65);
		}
		if(GScript.sceneNumber == 50)
		{
			Application.LoadLevel (66);
		}
		
		
		// 95 to 100 map to 80 to 85 in order; for example, typing "97" in GameStart loads index
		// 82.
		if(GScript.sceneNumber == 95)
		{
			Application.LoadLevel (80);
		}
		if(GScript.sceneNumber == 96)
		{
			Application.LoadLevel (81);
		}
		if(GScript.sceneNumber == 97)
		{
			Application.LoadLevel (82);
		}
		if(GScript.sceneNumber == 98)
		{
			Application.LoadLevel (83);
		}
		if(GScript.sceneNumber == 99)
		{
			Application.LoadLevel (84);
		}
		if(GScript.sceneNumber == 100)
		{
			Application.LoadLevel (85);
		}
		if(GScript.sceneNumber == 93)
		{
			Application.LoadLevel (86);
		}
		if(GScript.sceneNumber == 94)
		{
			Application.LoadLevel (87);
		}
		if(GScript.sceneNumber == 80)
		{
			Application.LoadLevel (88);
		}
		if(GScript.sceneNumber == 52)
		{
			Application.LoadLevel (89);
		}
		if(GScript.sceneNumber == 72)
		{
			Application.LoadLevel (90);
		}
		if(GScript.sceneNumber == 75)
		{
			Application.LoadLevel (91);
		}
		// 101 opens index 92, the highest build index referenced here.
		if(GScript.sceneNumber == 101)
		{
			Application.LoadLevel (92);
		}
	}   //START()
	
	// Update is called once per frame
	void Update () {
		
		
	}
}
