/*
 * Writes each player's name and score into the child labels in list order. Rows beyond the player
 * count are blanked.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScoreListMono : MonoBehaviour
{
	public void UpdatePlayerRows(List<EntityPlayer> _players)
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).GetComponent<UILabel>().text = i < _players.Count ? _players[i].EntityName + " " + _players[i].Score : string.Empty;
		}
	}
}
