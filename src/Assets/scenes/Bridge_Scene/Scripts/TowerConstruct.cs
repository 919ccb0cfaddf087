/*
 * LightUp tints each direct child's material yellow through the _Color property.
 */
using UnityEngine;

public class TowerConstruct : MonoBehaviour
{

	void Start() {
	
	}

	void Update() {
	
	}

    public void LightUp()
    {
        // Grandchildren are not visited.
        foreach (Transform block in transform)
        {
            block.gameObject.renderer.material.SetColor("_Color", Color.yellow);
        }
    }

    void Print(GameObject s)
    {
        print(s);
    }
}
