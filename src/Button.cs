/*
 * Shows one of three optional visual states on mouse enter, exit and press, hiding the other two,
 * and runs the onClick Action when a click is released over the collider.
 */
using UnityEngine;

[RequireComponent (typeof (Collider))]

public class Button : MonoBehaviour
{
	public Action onClick;
	
	public Transform mouseOver;
	public Transform mouseUp;
	public Transform mouseClick;
	
	public void OnMouseEnter()
	{
		HideAll ();
		
		if(mouseOver)
			mouseOver.gameObject.SetActive(true);
		
		Debug.Log ("MouseEnter");
	} 

	public void OnMouseExit()
	{
		HideAll ();
		
		if(mouseUp)
			mouseUp.gameObject.SetActive(true);
		
		Debug.Log ("MouseExit");
	}

	public void OnMouseDown()
	{
		HideAll ();
		
		if(mouseClick)
			mouseClick.gameObject.SetActive(true);
		
		Debug.Log ("MouseDown");
	}
	
	public void OnMouseUpAsButton()
	{
		Action.InvokeAction(onClick);
	}
	
	/// <summary>
	/// Unassigned states are skipped, so any of the three may be left empty.
	/// </summary>
	private void HideAll()
	{
		if(mouseOver)
			mouseOver.gameObject.SetActive(false);
		if(mouseUp)
			mouseUp.gameObject.SetActive(false);
		if(mouseClick)
			mouseClick.gameObject.SetActive(false);
	}
}
