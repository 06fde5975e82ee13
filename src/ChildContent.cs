/*
 * Holds a reward group's heading label and the grid its items go in.
 */
using UnityEngine;

public class ChildContent : MonoBehaviour {
	
	/*显示"去完成第X名"*/
	public UILabel top;
	public GameObject childGrid;
}
