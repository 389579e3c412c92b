using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void BulletIsRemovedOnItsFirstCollision ()
	{
		var bullet = new GameObject ("bullet");
		bullet.AddComponent<BulletsDamage> ();
		Host.Send (bullet, "OnCollisionEnter", new Collision ());
		Assert.False (bullet);
	}
}
