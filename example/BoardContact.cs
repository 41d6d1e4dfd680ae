using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The engine's part, on the board: a coin touches the board in its first physics step after it
/// appears, as a falling coin would. Nothing else is simulated.
/// </summary>
public class BoardContact : MonoBehaviour
{
	public Global g_scr_global;
	readonly HashSet<GameObject> landed = new HashSet<GameObject>();

	void FixedUpdate()
	{
		for (int i = 0; i < g_scr_global.g_arr_coins.length; i++)
		{
			GameObject coin = (GameObject)g_scr_global.g_arr_coins[i];
			if (landed.Add(coin))
				coin.SendMessage("OnCollisionEnter", new Collision(gameObject), SendMessageOptions.DontRequireReceiver);
		}
	}
}
