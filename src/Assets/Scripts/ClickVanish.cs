using UnityEngine;

public class ClickVanish : MonoBehaviour
{
	bool isSelected;
	GameObject objectSelected;
	RaycastHit hit;
	Ray ray;

	void Start()
	{
	}

	void Update()
	{
		MouseControl();
	}

	/// <summary>
	/// Selects a tower block under the mouse when the left button is pressed.
	/// </summary>
	void MouseControl()
	{
		if (Input.GetMouseButtonDown(0))
		{
			objectSelected = null;
			isSelected = false;

			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray.origin, ray.direction, out hit, 200f) && hit.collider.gameObject.tag == "Tower")
			{
				objectSelected = hit.collider.gameObject;
				// With its collider off, later rays pass through the block.
				objectSelected.collider.enabled = false;
			}

			if (objectSelected != null)
			{
				isSelected = true;
			}
		}

		if (isSelected)
		{
			OnMouseMove();
		}
	}

	/// <summary>
	/// Takes the selected block out of the tower so it follows the mouse again.
	/// </summary>
	void OnMouseMove()
	{
		// Turn back into a normal tag.
		objectSelected.tag = "Blocks";
		Tower.TowerBlocks.Remove(objectSelected);

		// This runs every frame while the block stays selected, so the check keeps it to one Move.
		if (objectSelected.GetComponent("Move") == null)
		{
			objectSelected.AddComponent("Move");
		}

		Destroy(objectSelected.GetComponent("Rigidbody"));
		Destroy(objectSelected.GetComponent("ClickVanish"));
	}
}
