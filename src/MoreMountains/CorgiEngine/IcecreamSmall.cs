using MoreMountains.Tools;
using UnityEngine;

namespace MoreMountains.CorgiEngine
{
	/// <summary>
	/// A class used to handle ice-creams
	/// </summary>
	[AddComponentMenu("Corgi Engine/Items/IcecreamSmall")]
	public class IcecreamSmall : Icecream
	{
		/// <summary>
		/// When the character picks up the ice-cream, we give points to the GameManager, and add ice-creamss
		/// </summary>
		protected override void Pick()
		{
			// Ice-cream count and score go out as events, so counters elsewhere update without
			// this item holding references to them.
			MMEventManager.TriggerEvent(new IcecreamsSmallEvent(IcecreamsSmallMethods.Add, icecreamToAdd));
			MMEventManager.TriggerEvent(new CorgiEnginePointsEvent(PointsMethods.Add, pointsToAdd));
		
			// The picking collider must carry a Health component, since the result is used
			// directly.
			Health icecreamReceiverHealth = _collider.GetComponent<Health>();
			icecreamReceiverHealth.GetHealth(healthToGive, this.gameObject);
			
			// The tint is handed only to an IcecreamColor on the object named "Level Manager".
			IcecreamColor manager = GameObject.Find("Level Manager").GetComponent<IcecreamColor>();
			if (manager != null)
			{
				manager.iceCreamColor = iceCreamColor;
			}
		}
	}
}
