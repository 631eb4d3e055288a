/// <summary>An enemy ballista (tag ballista): it returns fire after a blast (fireBack), and only the catapult damages it.</summary>
public class DamageReceiverBallista : DamageReceiverBase
{
	public bool fireBack;
}
