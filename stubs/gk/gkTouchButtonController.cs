// Stand-in for the toolkit's touch controller settings of a button or dragging handle.
using UnityEngine;

[System.Serializable]
public class gkTouchButtonController
{
	[SerializeField]
	private int m_iControllerUpdatePriority;

	// Lower priorities take a touch first
	public int ControllerUpdatePriority
	{
		get { return m_iControllerUpdatePriority; }
		set { m_iControllerUpdatePriority = value; }
	}
}
