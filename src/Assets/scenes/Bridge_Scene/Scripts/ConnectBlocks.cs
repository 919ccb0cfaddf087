/*
 * Tracks this block's position each frame. Once the block has stayed exactly still for more than
 * 1.5 seconds, it is joined with a FixedJoint to the tower blocks it is touching. Collision enter
 * and exit keep the touching list up to date. After the joints are made, noMovment stays true and
 * the check never runs again.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConnectBlocks : MonoBehaviour
{
     float timer  ;

     bool noMovment ;

     FixedJoint fixedJoint;
     Vector3 posOffset = Vector3.zero;
     Vector3 oldPos = Vector3.zero;

     List<GameObject> touchObjs =new List<GameObject>();
     List<Vector3> touchPoints  =new List<Vector3>();

  
   void Start()
   {   
       oldPos = transform.position;
   }

   void Update(){

		DetectMovment();

   }


   void OnCollisionEnter(Collision col)
   {
      
       // Only objects already in Tower.TowerBlocks count as contacts.
       if(Tower.TowerBlocks.Contains(col.gameObject)){

           touchObjs.Add(col.gameObject);
           
        }

   }

   void OnCollisionExit(Collision col)
   {

        if(Tower.TowerBlocks.Contains(col.gameObject)){

           touchObjs.Remove(col.gameObject);
           
        }

   }

   void DetectMovment(){

     if(noMovment)
            {
  
                return;
                
            }

            posOffset =  transform.position - oldPos;
            oldPos = transform.position;

            // Any movement, however small, resets the timer, so the 1.5 seconds must be
            // uninterrupted.
            if (posOffset.magnitude == 0 ){
               
                timer = timer +Time.deltaTime;

                if(timer > 1.5f){
                    noMovment = true;
                    timer = 0.0f;
    
                    for (int i = 0 ; i<touchObjs.Count ; i++)
                      {
                        //for this version with no snap off
                         //fixed joint is hardcoded to fit the prefab rigbody structure pattern
                         
                            print("snap to " + touchObjs[i].name);

                          // Each entry in touchObjs gets its own joint, so two touching blocks
                          // yield two joints.
                          fixedJoint = gameObject.AddComponent("FixedJoint") as FixedJoint;
                          fixedJoint.connectedBody = touchObjs[i].rigidbody;
   
                      } 

                      touchPoints.Clear();
   
                }

            }else{
                timer = 0.0f;

            }
   }

}
