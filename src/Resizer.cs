/*
 * Scales the objects' x positions by screen aspect over w/h aspect, from positions recorded in
 * Awake; U reapplies.
 */
using UnityEngine;
using UnityEngine.UI;

public class Resizer : MonoBehaviour
{
	public GameObject[] btn;

	Vector3[] vbtn;

	float cw, ch, ck;

	public float w=4, h=3;
	
	float k=1;

	public void ResizeGUI()
	{
		k = w / h;
		cw = Screen.width;
		ch = Screen.height;
		ck = (cw / ch);
		for (int i = 0; i < btn.Length; i++)
			btn[i].transform.position = new Vector3((vbtn[i].x * ck) / k, vbtn[i].y, vbtn[i].z);
	}

	public void Awake()
	{
		vbtn = new Vector3[btn.Length];
		for (int i = 0; i < btn.Length; i++)
			vbtn[i] = btn[i].transform.position;
		ResizeGUI();
	}
	public void Update()
	{
		if (Input.GetKeyDown(KeyCode.U)) ResizeGUI();
	}
}
