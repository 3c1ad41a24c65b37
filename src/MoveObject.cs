/*
 * Plain data record: an object, its target position, arrival deletion flag, model type.
 */
using UnityEngine;

public class MoveObject  {
	public GameObject m_obj;
	public Vector3 m_targetPos;
	public bool m_bNeedToDeleteWhenArrive = false;
	public int m_modelType = 1;
}
