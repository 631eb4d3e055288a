/// <summary>An enemy boat (on its root): when it sinks, its guards go with it.</summary>
public class DamageReceiverBoat : DamageReceiverBase
{
	protected override void Killed()
	{
		base.Killed();
		Destroy(transform.root.gameObject);
	}
}
