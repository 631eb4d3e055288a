/// <summary>An enemy horse struck by the player's shots (tag v_horse).</summary>
public class VDamageReceiver : DamageReceiverBase
{
}
