/// <summary>An enemy soldier struck by the player's shots (tag blood).</summary>
public class DamageReceiver : DamageReceiverBase
{
}
