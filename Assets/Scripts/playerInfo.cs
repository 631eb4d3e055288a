/// <summary>One player's row on the free-for-all scoreboard (InGameDeath): name, kills, deaths, medals, rank, and whether it is the local player.</summary>
public class playerInfo
{
	public string Name;
	public int kills;
	public int deaths;
	public int medals;
	public int rankCode;
	public string PlayerNationality;
	public bool islocal;

	public playerInfo(string name, int kills, int deaths, int medals, int rankCode, string nationality, bool isLocal)
	{
		Name = name;
		this.kills = kills;
		this.deaths = deaths;
		this.medals = medals;
		this.rankCode = rankCode;
		PlayerNationality = nationality;
		islocal = isLocal;
	}
}
