using UnityEngine;
using System.Collections.Generic;

public class Tower : MonoBehaviour {

	#region Private  attributes
	static List<GameObject> _tower = new List<GameObject>();
	#endregion

	#region Public  attributes
	/// <summary>
	/// Gets the listing of all tower blocks.
	/// </summary>
	/// <value>The tower blocks.</value>
	public static List<GameObject> TowerBlocks
	{
		get
		{
			return _tower;
		}
	}
	#endregion

	void Start () 
	{
		// Each Tower start replaces the shared list, dropping earlier blocks; do not cache
		// TowerBlocks across scenes.
		_tower = new List<GameObject> ();
	}
}
