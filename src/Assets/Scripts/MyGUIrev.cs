using UnityEngine;

public class MyGUIrev : MonoBehaviour {

    // Constants, to define the IDs of the Windows.
    private const int INVENTORY_WINDOW_ID = 0;
    
    // Custom GUISkin
    public GUISkin mySkin;   

    public GameObject[] pieces;
    public Texture2D[] icons;
    public AudioClip clickSound;

    /// <summary>
    /// These sizes are read from Screen when the component is created, so a later resolution change
    /// does not resize the window.
    /// </summary>
    float _offset = Screen.width/100f;

    // The area for this toolbar (the inventory window)
    float buttonWidth = Screen.width/10f;
    float buttonHeight = Screen.height/8f ;
    Rect _inventoryWindowRect;

    #region Display windows     
    // Variables to show/hide the game custom game windows
    private bool _displayInventoryWindow = true;
    #endregion

    // Number of items per row and column in the inventory.
    private int _inventoryRows = 4;
    private int _inventoryCols = 1;

	// Use this for initialization
	void Start () {
        
        this.audio.clip = clickSound;
        this.audio.volume = 10f;

        // For an 800 x 1000 screen: offset 8 and buttons 80 x 125, so the window is 80 + 16 wide
        // and 500 + 16 high.
        _inventoryWindowRect = new Rect(_offset, _offset, buttonWidth*_inventoryCols + 2f*_offset, buttonHeight*_inventoryRows + 2f*_offset);

        // Fill the inventory: one item for each button.
        for (int i = 0; i < _inventoryRows * _inventoryCols; i++)
        {
            // The button in each row relies on these items staying at indices 0 to 3.
            PlayerCharacter.Inventory.Add(ItemGenerator.CreateItem());
        }

	}	
	
	// Update is called once per frame
	void Update () {

    
        
	}

    void OnGUI()
    {
        // Set GUI skin to my custom GUI skin
        GUI.skin = mySkin;

        // Define the inventory window.
        if (_displayInventoryWindow){            
            // The returned rect is stored so the window stays where the user drags it.
            _inventoryWindowRect = GUI.Window(INVENTORY_WINDOW_ID, _inventoryWindowRect, InventoryWindow, "Inventory");
        }
    }

    void InventoryWindow(int id)
    {
        // Create the toolbar

        // Count through the rows and columns
        for (int row = 0; row < _inventoryRows; row++)
        {  
            for (int col = 0; col < _inventoryCols; col++)
            {

                Rect buttonPosition = new Rect(_offset + (col * buttonWidth), _offset+(row * buttonHeight), buttonWidth, buttonHeight);
                // Add button to game window

                if(GUI.Button(buttonPosition, icons[row] ))
                {

                                this.audio.Play();
                                PlayerCharacter.IndexOfPiece = row;
                                // Each click creates a new instance; Move clears InUse once it is
                                // dropped or returned.
                                PlayerCharacter.InHand = (GameObject) Instantiate(pieces[row]);
                                PlayerCharacter.InHand.AddComponent("Move");
                                PlayerCharacter.InUse = PlayerCharacter.Inventory[row];

                }

            }
        }
    }



}
