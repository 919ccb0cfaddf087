using UnityEngine;

/// <summary>
/// Makes a held piece follow the mouse until a click either returns it to the inventory or drops it
/// into the tower.
/// </summary>
public class Move : MonoBehaviour {

    private int rotateSpeed = 100;
    private bool Drop;

    Vector3 screenPos, worldPos;

	// Use this for initialization
	void Start () {
       Drop = false;
       // No collisions while held, so the piece can pass through the tower as it follows the
       // mouse.
       gameObject.collider.enabled = false;
	}
    
	// Update is called once per frame
	void Update () {
       screenPos = Input.mousePosition;
       worldPos = Camera.main.ScreenToWorldPoint(screenPos);

       // Z is pinned to 0 so every piece lies in the same plane as the tower.
       transform.position =  new Vector3(worldPos.x, worldPos.y, 0f);
       transform.Rotate(Vector3.forward * Input.GetAxis("Horizontal")*rotateSpeed*Time.deltaTime,Space.World); 
       //rotate in right way and direction

       if (Input.GetMouseButtonDown(0)){
           //Checks if input is from the menu
           if (screenPos.x < Screen.width/10f + (Screen.width / 100f * 2f) && 
               (Screen.height-screenPos.y) < Screen.height/8f * 4f + ((Screen.width / 100f) * 2f))   {
              
              // The returned item is appended, so it lands after the four items added at start.
              PlayerCharacter.Inventory.Add(PlayerCharacter.InUse);
              PlayerCharacter.InUse = null;
              Destroy(this.gameObject);
           }else{

              Drop = true;
              Tower.TowerBlocks.Add(this.gameObject);  
              this.gameObject.tag = "Tower";  
           }

       }

       if(Drop)
       {

           //If it passes the checks it will then drop the piece and follow game physics

           PlayerCharacter.InUse = null;

           // The Rigidbody must exist before its constraints are set below.
           if(this.gameObject.GetComponent("Rigidbody")==null)
                {
                    this.gameObject.AddComponent("Rigidbody");
                }

                if(this.gameObject.GetComponent("AudioSource")==null)
                {
                    this.gameObject.AddComponent("AudioSource"); 
                }

                if(this.gameObject.GetComponent("CollisionSound")==null)
                {
                    this.gameObject.AddComponent("CollisionSound");
                }    

           gameObject.collider.enabled=true;

           //Collider is enabled, but the piece is kept in the plane: z position and x/y rotation are frozen.

           gameObject.rigidbody.constraints= RigidbodyConstraints.FreezePositionZ |RigidbodyConstraints.FreezeRotationX |RigidbodyConstraints.FreezeRotationY;

               // Removing this script stops mouse following, so the drop branch runs only once.
               Destroy(gameObject.GetComponent("Move"));
       }
	}

}
