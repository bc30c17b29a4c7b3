/*
 * At start, copies the set sorting layer name and order onto this object's Renderer, if it has
 * one.
 */
using UnityEngine;

public class RenderSortingLayer : MonoBehaviour {
	public int Order;
	public  string SoringLayerName="Default";

	// Use this for initialization
	void Start () {
        Renderer r = GetComponent<Renderer>();
        if (r != null)
        {
            r.sortingLayerName = SoringLayerName;
            r.sortingOrder = Order;
        }
	}
}
