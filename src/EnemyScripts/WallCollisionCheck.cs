using UnityEngine;

/// <summary>
/// Nothing here sets wallCollision, so it stays false until assigned from outside.
/// </summary>
public class WallCollisionCheck : MonoBehaviour {

	//Reference for checking if object has collided with a wall
	public bool wallCollision;
	
}
