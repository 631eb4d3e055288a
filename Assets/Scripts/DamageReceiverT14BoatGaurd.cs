/// <summary>A soldier on a T14 boat (tag soldier), who returns fire after a blast (fireBack).</summary>
public class DamageReceiverT14BoatGaurd : DamageReceiverBase
{
	public bool fireBack;
}
