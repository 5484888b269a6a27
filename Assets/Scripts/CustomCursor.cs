/*
 * Picks the cursor each frame, with later checks overriding earlier ones. It starts with the
 * normal cursor, switches to click while the left button is held, and switches to investigate when
 * the mouse ray hits layerMask within 500 units.
 */
using UnityEngine;

public class CustomCursor : MonoBehaviour {

	public Texture2D MouseNormal, MouseClick, MouseInvestigate;
	CursorMode cursorMode;
	public LayerMask layerMask;

	// Update is called once per frame
	void Update () 
	{
		Cursor.SetCursor (MouseNormal, Vector2.zero, cursorMode);
		if (Input.GetMouseButton (0))
			Cursor.SetCursor (MouseClick, Vector2.zero, cursorMode);
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

		if(Physics.Raycast(ray,500f,layerMask))
		{
			Cursor.SetCursor(MouseInvestigate, Vector2.zero,cursorMode);
		}

	}
}
