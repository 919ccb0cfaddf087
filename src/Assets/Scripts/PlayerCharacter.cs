using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// All state is static, so every instance and script shares one hand and one inventory.
/// </summary>
public class PlayerCharacter : MonoBehaviour {

	#region Private attributes

	// Reference variables.
	private static int _indexOfPiece;
	private static GameObject _inHand;
	private static Item _inUse;

	/// <summary>
	/// Filled once per MyGUIrev start and never cleared here, so its entries keep accumulating.
	/// </summary>
	static List<Item> _inventory = new List<Item>();

	// Indicators.
	private static bool _needOnePiece = true;
	private static bool _haveOnePiece = false;

	#endregion

	#region Public Attributes

	/// <summary>
	/// Gets the inventory of the player.
	/// </summary>
	/// <value>The inventory.</value>
	public static List<Item> Inventory
	{
		get
		{
			// Returns the live list; callers add to it and read from it directly.
			return _inventory;
		}
	}

	/// <summary>
	/// This indicates if the player is in need of a block or not.
	/// </summary>
	/// <value><c>true</c> if need one piece; otherwise, <c>false</c>.</value>
	public static bool NeedOnePiece
	{
		get 
		{
			return _needOnePiece;
		}
		set
		{
			_needOnePiece = value;
		}
	}

	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="PlayerCharacter"/> has one piece.
	/// </summary>
	/// <value><c>true</c> if has one piece; otherwise, <c>false</c>.</value>
	public static bool HaveOnePiece
	{
		get 
		{
			return _haveOnePiece;
		}
		set
		{
			_haveOnePiece = value;
		}
	}

	/// <summary>
	/// Gets or sets the held piece.
	/// </summary>
	/// <value>The in hand.</value>
	public static GameObject InHand
	{
		get
		{
			return _inHand;
		}
		set
		{
			_inHand = value;
		}
	}

	/// <summary>
	/// Gets or sets the index of the piece.
	/// </summary>
	/// <value>The index of the piece.</value>
	public static int IndexOfPiece
	{
		get
		{
			return _indexOfPiece;
		}
		set
		{
			_indexOfPiece = value;
		}
	}

	/// <summary>
	/// Gets or sets the item in use.
	/// </summary>
	/// <value>The in use.</value>
	public static Item InUse
	{
		get
		{
			// Null means no piece is held; MyGUIrev sets it and Move clears it.
			return _inUse;
		}
		set
		{
			_inUse = value;
		}
	}
	#endregion

	void Start ()
	{
	}

	void Update ()
	{
	}
}
