/*
 * While the static Touch flag is on, tints the child named Box001 on hover and picks a table on
 * click.
 */
using UnityEngine;

public class MouseEnter : MonoBehaviour {
	public static bool Touch = false;

	void OnMouseEnter()
	{
		if (Touch)
		{
			foreach(Transform i in transform)
			{
				if(i.gameObject.name == "Box001" )
				{
					i.gameObject.GetComponent<Renderer>().material.color = Color.red;
				}
			}
		}
	}
	
	void OnMouseExit()
	{
		if (Touch)
		{
			foreach(Transform i in transform)
			{
				if(i.gameObject.name == "Box001" )
				{
					i.gameObject.GetComponent<Renderer>().material.color = Color.white;
				}
			}
		}
	}
	void OnMouseDown()
	{
		if (Touch)
		{	
			// The third piece of the name split on 'a' becomes TableID; for Masa12 the pieces are
			// M, s, 12, giving 12.
			GameManager.Instance.TableID = int.Parse(gameObject.name.Split('a')[2]); 
			Application.LoadLevel("Main");
		}
	}
}
