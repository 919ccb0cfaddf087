using UnityEngine;

public class BlockDrag : MonoBehaviour
{
	bool isSelected;
	GameObject objectSelected;
	RaycastHit hit;
	Ray ray;
	bool isDragging;
	float distance;
	public float timer;
	Vector3 force = Vector3.zero;
	Vector3 curScreenPoint = Vector3.zero;
	Vector3 curPosition = Vector3.zero;
	public bool overlap = true;

	void Start()
	{
	}

	void Update()
	{
		MouseControl();
	}

	/// <summary>
	/// Selects a child block under the mouse on press, releases it on mouse up,
	/// and drags the selected block while the button is held.
	/// </summary>
	void MouseControl()
	{
		// Each press makes a new selection. A press off any child leaves nothing selected.
		if (Input.GetMouseButtonDown(0))
		{
			isDragging = true;
			objectSelected = null;
			isSelected = false;

			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray.origin, ray.direction, out hit, 200f))
			{
				print("hit  " + hit.collider.gameObject.name);

				// Only blocks that belong to this object can be dragged.
				if (hit.collider.transform.IsChildOf(transform))
				{
					objectSelected = hit.collider.gameObject;
				}
			}

			if (objectSelected != null)
			{
				isSelected = true;
			}
		}

		if (Input.GetMouseButtonUp(0))
		{
			isDragging = false;
			if (isSelected)
			{
				// Letting go stops the block where it is.
				objectSelected.rigidbody.velocity = Vector3.zero;
			}
			objectSelected = null;
			isSelected = false;
		}

		// Also drags in the press frame, right after selecting.
		if (isDragging && isSelected)
		{
			OnMouseDrag();
		}
	}

	void OnMouseMove()
	{
		Vector3 screenPoint, worldPoint;
		screenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
		worldPoint = Camera.main.ScreenToWorldPoint(screenPoint);
		worldPoint.z = 0f;

		if (transform.childCount > 0)
		{
			objectSelected.transform.position = worldPoint;
		}
	}

	void OnClickAgain()
	{
		objectSelected.AddComponent("Rigidbody");
		objectSelected.rigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
		Tower.TowerBlocks.Add(objectSelected);
		objectSelected.transform.parent = null;
		isSelected = false;
		objectSelected = null;
	}

	/// <summary>
	/// Pulls the selected block towards the mouse. While it overlaps something (or shortly after
	/// it stopped overlapping) a force is used, otherwise the block is placed at the mouse directly.
	/// </summary>
	void OnMouseDrag()
	{
		print(overlap + "~~~~~~~~");

		curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
		curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint);
		curPosition.z = 0f;

		if (overlap)
		{
			print("use force 1");
			UseForce();
		}
		else
		{
			// Counts time since the last contact ended, and only OnCollisionEnter resets it. At
			// 0.02 s a frame, force is used for about 50 frames.
			timer += Time.deltaTime;
			if (timer < 1f)
			{
				UseForce();
			}
			else
			{
				objectSelected.transform.position = curPosition;
			}
		}
	}

	void UseForce()
	{
		force.x = curPosition.x - objectSelected.transform.position.x;
		force.y = curPosition.y - objectSelected.transform.position.y;
		distance = force.magnitude;
		force.Normalize();
		// The pull grows by 5 per unit of distance. A block at (4, -4) with the mouse at (-3, -4)
		// gets (-35, 0, 0).
		force = force * 5f * distance;

		// Within 2 units the block is halted, so it rests short of the mouse.
		if (distance < 2f)
		{
			force = Vector3.zero;
			objectSelected.rigidbody.velocity = Vector3.zero;
		}

		Debug.DrawRay(objectSelected.transform.position, force);
		objectSelected.rigidbody.AddForce(force);
	}

	void OnCollisionEnter()
	{
		// overlap starts true, so a drag uses force until a contact ends.
		overlap = true;
		timer = 0f;
	}

	void OnCollisionExit()
	{
		overlap = false;
	}
}
