/*
 * Each frame, logs the result of Help.IsInVector2D for the three assigned transforms' positions,
 * in A, B, C order.
 */
using UnityEngine;
using Renvilia;

public class VectorTest : MonoBehaviour
{
	public Transform m_A;
	public Transform m_B;
	public Transform m_C;


	void Update()
	{
		Debug.Log( Help.IsInVector2D( m_A.transform.position, m_B.transform.position, m_C.transform.position) );
	}
}
