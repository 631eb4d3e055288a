/*
 * Holds static 8-slot per-player tables that other scripts share: player objects, their
 * transforms, ids, and flag arrays. In the shown code, the audio script reads the w_e, ch_e, p_e
 * and c_e flags and writes a_e and a_p_r. Start and Update do nothing.
 */
using UnityEngine;

public class event_handler_ai : MonoBehaviour
{
	public static GameObject[] player_=new GameObject[8];
	public static Transform[] player_position=new Transform[8];
	public static int[] player=new int[8];
	public int i;
	public static bool[] w_e=new bool[8];
	public static bool[] p_e=new bool[8];
	public static bool[] c_e=new bool[8];
	public static bool[] ch_e=new bool[8];
	public static string[] a_p_r=new string[8];
	public static bool[] a_e=new bool[8];

	void Start ()
	{

	}
	
	void Update ()
	{

	}
}
