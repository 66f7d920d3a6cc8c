/*
 * Runs the assigned clickFunction delegate when this collider is clicked.
 */
using UnityEngine;

public class QuadClick : MonoBehaviour
{
    public delegate void MyDelegate();

	public MyDelegate clickFunction;

	public void OnMouseDown()
	{
		clickFunction();
	}







}
