/// <summary>
/// Holds one player's name, kills, deaths, medals, rank code, team and nationality, each copied
/// unchanged from the constructor's arguments.
/// </summary>
public class playerInfo2
{
    public string Name;
    public int killeds;
    public int deads;
    public int medals;
    public int rankCodess;
    public int team;
    public string PlayerNationality;
    public playerInfo2(string name, int kil, int dead, int mead,int rank,int Team,string pn)
    {
        Name = name;
        killeds = kil;
        deads = dead;
        medals = mead;
        rankCodess = rank;
        team = Team;
        PlayerNationality = pn;
    }
}
