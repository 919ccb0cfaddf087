/*
 * Each frame, moves a sphere to the mass-weighted average of all tower blocks' rigidbody centers.
 * The sphere's collider is off, and the sphere is hidden while the tower list is empty.
 */
using UnityEngine;

public class CenterOfMass : MonoBehaviour
{
    Vector3 MassCenter;
    float SumOfMass;
    GameObject indicater;

    void Start()
    {
        indicater = GameObject.CreatePrimitive(PrimitiveType.Sphere);
        indicater.active = false;
        indicater.collider.enabled = false;
    }

    void Update() {

        MassCenter = Vector3.zero;
        SumOfMass = 0;

        if (Tower.TowerBlocks.Count > 0)
        {
            indicater.active=true;

            foreach( GameObject GO in Tower.TowerBlocks)
            {
                
                MassCenter  +=    GO.rigidbody.worldCenterOfMass * GO.rigidbody.mass;
                 
                SumOfMass  +=  GO.rigidbody.mass;

            } 

            // Weighted mean, for example masses 1 at x=0 and 3 at x=4 give (0+12)/4 = 3.
            MassCenter /= SumOfMass;

             indicater.transform.position = MassCenter ;
            
        }else{
            indicater.active=false;
        }
		
	}
}
